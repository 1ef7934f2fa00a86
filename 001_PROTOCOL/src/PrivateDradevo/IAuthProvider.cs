// Part of the platform SDK that is not in the project, written from the SDK files beside it: a
// sign-in provider that Auth.SetAuthProviders hands to the native side as JSON.
using PrivateDradevo.SimpleJSON;

namespace PrivateDradevo
{
    public interface IAuthProvider
    {
        Dradevo.Settings.Platform Platform { get; }
        Dradevo.Settings.AuthProviderType AuthProviderType { get; }
        string AuthProviderClientID { get; }
        string AuthProviderID { get; }
        int AuthTypeId { get; }
        string AuthTypeName { get; }
        string AuthProviderClientIdDesc { get; }
        string AuthProviderIdDesc { get; }
        JSONNode Json { get; }
    }
}
