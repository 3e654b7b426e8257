// Stand-in for the Unity engine: placeholder so the project builds while the core is written.
namespace UnityEngine { }
