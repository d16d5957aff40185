/*
 * Logger with info, warning and error levels; errors can also carry an exception.
 */
using System;

namespace CoreLibrary.App
{
    public interface IMobileLogger
    {
        void PrintInfo(string msg);
        void PrintError(string msg);
        void PrintError(string msg, Exception e);
        void PrintWanring(string msg);
    }
}
