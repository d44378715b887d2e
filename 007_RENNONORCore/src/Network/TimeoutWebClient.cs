using System;
using System.Net;

namespace RENNONOR.Core.Network
{
    /// <summary>
    /// A WebClient whose requests give up after the given number of milliseconds.
    /// </summary>
    public class TimeoutWebClient : WebClient
    {
        private readonly int _timeout;

        public TimeoutWebClient(int timeout)
        {
            _timeout = timeout;
        }

        protected override WebRequest GetWebRequest(Uri address)
        {
            var request = base.GetWebRequest(address);
            if (request != null)
            {
                request.Timeout = _timeout;
            }
            return request;
        }
    }
}
