// Stand-in for Unity's UI and scene management (see Unity.cs).
namespace UnityEngine.UI { public class Text : Component { public string text; } }
namespace UnityEngine.SceneManagement { }
