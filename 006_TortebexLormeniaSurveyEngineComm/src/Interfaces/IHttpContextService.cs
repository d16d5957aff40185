/*
 * Abstracts HTTP access: content type, headers, cookies with an expiry, request type, and explicit
 * cookie retrieve and save steps.
 */
using System;

namespace Tortebex.Lormenia.SurveyEngine.Common.Interfaces
{
  public interface IHttpContextService
  {
    void SetContentType(string contentType);
    void SetCookie(string name, string value, DateTime expires);
    string GetHeader(string name);
    void SetHeader(string name, string value);
    void RetrieveCookies();
    void SaveCookies();
    string GetAllHeaders();
    string GetRequestType();
  }
}
