// Stand-in for the PlayFab SDK (not the real library; the game's server is not rebuilt): the error code type the
// game's account calls answer with. No request reaches a server.
namespace PlayFab
{
    public enum PlayFabErrorCode
    {
        Success
    }
}
