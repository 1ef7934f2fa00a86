/*
 * Flattens an IAuthProvider into a serializable record of platform, provider type and two IDs, and
 * rebuilds a concrete provider from that record.
 */
using PrivateDradevo;
using PrivateDradevo.SimpleJSON;
using System;

namespace PrivateDradevo 
{
    [Serializable]
    public class AuthProviderSerialize 
    {
        /// <summary>
        /// Public fields let a field-based serializer store them; they are copied once from the
        /// provider and not kept in sync afterwards.
        /// </summary>
        public Dradevo.Settings.Platform Platform;
        public Dradevo.Settings.AuthProviderType AuthProviderType;
        public string AuthProviderClientID;
        public string AuthProviderID;

        public AuthProviderSerialize(IAuthProvider provider) 
        {
            this.Platform = provider.Platform;
            this.AuthProviderType = provider.AuthProviderType;
            this.AuthProviderClientID = provider.AuthProviderClientID;
            this.AuthProviderID = provider.AuthProviderID;
        }

        public static AuthProviderSerialize CreateAuthProvider(IAuthProvider provider) 
        {
            return new AuthProviderSerialize(provider);
        }

        public IAuthProvider GetAuthProvider() 
        {
            // Each case passes only what its constructor takes: Facebook drops
            // AuthProviderClientID and Game Center keeps just Platform.
            switch (this.AuthProviderType) 
            {
                case Dradevo.Settings.AuthProviderType.GOOGLE:
                    return new Dradevo.Auth.AuthProviderGoogle(this.Platform, this.AuthProviderClientID, this.AuthProviderID);
                case Dradevo.Settings.AuthProviderType.FACEBOOK:
                    return new Dradevo.Auth.AuthProviderFacebook(this.Platform, this.AuthProviderID);
                case Dradevo.Settings.AuthProviderType.GAMECENTER:
                    return new Dradevo.Auth.AuthProviderGamecenter(this.Platform);
                default:
                    // Unmatched types throw rather than return null.
                    throw new System.NotSupportedException("Unexpected auth type: " + this.AuthProviderType);
            }
        }
    }
}
