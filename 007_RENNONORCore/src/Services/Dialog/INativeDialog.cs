/*
 * Native log-sending dialog taking title, body and button texts plus a string callback, resolving
 * to a bool.
 */
using System;
using System.Threading.Tasks;

namespace RENNONOR.Core.Services.Dialog
{
    public interface INativeDialog
    {
        Task<bool> SendLog(string title, string body, string okText, string noText, Action<string> action);
    }
}
