// Stand-in for the PlayFab SDK (not the real library; the game's server is not rebuilt): the error codes the game's
// calls answer with, and the in-memory title of PlayFabClientAPI fails with. No request reaches a server.
namespace PlayFab
{
    public enum PlayFabErrorCode
    {
        Success,
        AccountNotFound,
        InvalidParams,
        NameNotAvailable,
        NotAuthenticated
    }
}
