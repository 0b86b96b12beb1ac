/*
 * Sends requests to the game server. Each WebBase subclass names its API and builds its fields,
 * and NetworkManager.Web_Request passes them to GameServer.Send, then hands the returned
 * dictionary to the request's callback. The request completes inside Web_Request, and the optional
 * indicator is shown only around the send.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace HDNetwork
{
    /// <summary>
    /// A request to the game server: its API name, its fields, and what to do with the answer.
    /// </summary>
    public abstract class WebBase
    {
        /// <summary>
        /// The callback may be null, and then Response drops the answer.
        /// </summary>
        private Action<Dictionary<string, string>> m_Callback;

        protected WebBase(Action<Dictionary<string, string>> callback)
        {
            m_Callback = callback;
        }

        public abstract string Api { get; }
        public abstract Dictionary<string, string> MakeFields();

        internal void Response(Dictionary<string, string> answer)
        {
            if (m_Callback != null)
            {
                m_Callback(answer);
            }
        }
    }

    /// <summary>Registers this device's push token (DataManager.m_strToken) with the server.</summary>
    public class Web_RegistPushToken : WebBase
    {
        public Web_RegistPushToken(Action<Dictionary<string, string>> callback) : base(callback)
        {
        }

        public override string Api
        {
            get { return "RegistPushToken"; }
        }

        public override Dictionary<string, string> MakeFields()
        {
            // The token is read when the request is sent, not when it is constructed, and os is
            // always android.
            return new Dictionary<string, string> { { "token", DataManager.instance.m_strToken }, { "os", "android" } };
        }
    }

    public class NetworkManager : MonoBehaviour
    {
        private static NetworkManager _instance = null;
        public static NetworkManager instance
        {
            // Same lazy singleton pattern as DataManager.instance: find one in the scene, or else
            // create a persistent one.
            get
            {
                if (_instance == null)
                {
                    _instance = FindObjectOfType<NetworkManager>();

                    if (_instance == null)
                    {
                        GameObject Object = new GameObject("NetworkManager");
                        DontDestroyOnLoad(Object);
                        _instance = Object.AddComponent<NetworkManager>();
                    }
                }

                return _instance;
            }
        }

        /// <summary>Sends the request, with the indicator shown while it waits if asked.</summary>
        public void Web_Request(WebBase request, bool indicatorFlag)
        {
            if (indicatorFlag)
            {
                Indicator.instance.SetIndicator(true);
            }

            // Send returns the answer directly, so the callback below runs before Web_Request
            // returns.
            Dictionary<string, string> answer = GameServer.Send(request.Api, request.MakeFields());

            if (indicatorFlag)
            {
                Indicator.instance.SetIndicator(false);
            }

            // The indicator is already hidden when the callback runs.
            request.Response(answer);
        }
    }
}
