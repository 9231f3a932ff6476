/*
 * Process-wide static hooks for two failures: an invalid bearer token and a network error.
 * Handlers register through the Set methods and fire through the Invoke methods. Each Set method
 * refuses a handler once one is present, unless multipleCallbacks is true, and reports that with
 * its bool result.
 */
using System;
using Telrador.Common.Services.Implementation;
using Telrador.Common.Services.Models;
using Telrador.Common.Services.Extensions;

namespace Telrador.Common.Services.Extensions
{
    public static class RestServiceExtensions
    {
        public delegate void BearerInvalidStaticErrorFunc();

        public static event BearerInvalidStaticErrorFunc OnBearerInvalidError;

        public delegate void NetworkErrorFunc(Exception e);

        public static event NetworkErrorFunc OnNetworkError;

        public static void InvokeStaticBearerErrorHandler()
        {
            OnBearerInvalidError?.Invoke();
        }

        public static void InvokeStaticNetworkErrorHandler(Exception e)
        {
            OnNetworkError?.Invoke(e);
            // Clearing after invocation makes every network handler fire once; it must register
            // again to hear later errors, unlike bearer handlers, which stay subscribed.
            OnNetworkError = null;
        }

        public static bool SetOnBearerTokenInvalidHandler(BearerInvalidStaticErrorFunc bearerInvalidErrorFunc,bool multipleCallbacks = false)
        {
            if (OnBearerInvalidError != null && !multipleCallbacks)
            {
                return false;
            }
            OnBearerInvalidError += bearerInvalidErrorFunc;
            return true;
        }

        public static bool SetOnNetworkErrorHandler(NetworkErrorFunc networkErrorFunc, bool multipleCallbacks = false)
        {
            if (OnNetworkError != null && !multipleCallbacks)
            {
                return false;
            }
            OnNetworkError += networkErrorFunc;
            return true;
        }
    }
}
