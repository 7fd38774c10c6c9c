// Stand-ins for namespaces that the game's files only name in a using: the speech plugin (TTS) and
// Unity's ad package (UnityEngine.Advertisements). Nothing of theirs is called.
namespace TTS
{
}

namespace UnityEngine.Advertisements
{
}
