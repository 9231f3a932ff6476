// Stand-in for Auth0's OidcClient for Android, which NuGet here does not serve: the app only declares a
// field of this type and never creates or calls it.
namespace Auth0.OidcClient
{
	public class Auth0Client
	{
	}
}
