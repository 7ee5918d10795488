// A stand-in for the Unity engine: not Unity itself, only what the game's scripts call.
namespace UnityEngine
{
    /// <summary>
    /// The renderer is not rebuilt: Blit draws nothing.
    /// </summary>
    public static class Graphics
    {
        public static void Blit(RenderTexture source, RenderTexture dest, Material mat)
        {
        }
    }
}
