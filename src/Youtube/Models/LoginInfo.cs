/*
 * Serializable holder for a user name and client secret, both defaulting to empty strings.
 */
using Newtonsoft.Json;
using System;

namespace Youtube.Models
{
    [Serializable]
    internal sealed class LoginInfo
    {
        public LoginInfo(string name = "", string password = "")
        {
            UserName = name;
            ClientSecret = password;
        }

        public string UserName { get; set; }
        public string ClientSecret { get; set; }

    }
}
