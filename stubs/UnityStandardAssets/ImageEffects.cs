// Stand-in for Unity's Standard Assets image effects: PlayerDetector and PlayerDetector2 name the
// namespace in a using and call nothing in it.
namespace UnityStandardAssets.ImageEffects
{
}
