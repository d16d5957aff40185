/*
 * Holds a cookie's settings as plain properties. The constructors store none of their arguments,
 * so Name and Value stay null until assigned, and Expires starts at DateTime.MinValue.
 */
using System;

namespace System.Web
{
    public class HttpCookie
    {
        public HttpCookie()
        {

        }

        public HttpCookie(string name)
        {

        }

        public HttpCookie(string name, string value)
        {
        }

        public bool HttpOnly { get; set; }

        public bool Secure { get; set; }

        public string Domain { get; set; }

        public string Path { get; set; }

        public DateTime Expires { get; set; }

        public string Name { get; set; }
        public string Value { get; set; }
    }
}
