// Stand-in declarations for namespaces that the game's files import but never use (the publisher's
// SDK, analytics, push and tools libraries, JsonFx and Unity's social platforms). Each holds only
// an empty placeholder type so that the namespace exists.
namespace CJSDK { internal static class NamespacePlaceholder { } }
namespace CJTJ { internal static class NamespacePlaceholder { } }
namespace CJPush { internal static class NamespacePlaceholder { } }
namespace CJTOOLS { internal static class NamespacePlaceholder { } }
namespace JsonFx.Json { internal static class NamespacePlaceholder { } }
namespace UnityEngine.SocialPlatforms { internal static class NamespacePlaceholder { } }
