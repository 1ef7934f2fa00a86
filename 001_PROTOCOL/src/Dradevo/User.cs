// Part of the platform SDK that is not in the project, written from the SDK files and game code
// that use it: the signed-in platform account (its key and the services linked to it). The
// sign-in helper sets it; logout and withdrawal clear it.
using System.Collections.Generic;

namespace Dradevo
{
    public static class User
    {
        public class Service
        {
            /// <summary>"facebook", "google" or "dradevo" (the SDK's own e-mail account).</summary>
            public string ServiceType;
            /// <summary>1 when linked.</summary>
            public int Status;

            public Service(string serviceType, int status)
            {
                ServiceType = serviceType;
                Status = status;
            }
        }

        public class Account
        {
            public int UserKey { get; private set; }
            public List<Service> Services { get; private set; }

            public Account(int userKey, List<Service> services)
            {
                UserKey = userKey;
                Services = services ?? new List<Service>();
            }
        }

        public static Account LocalUser { get; set; }
    }
}
