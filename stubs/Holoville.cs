// Stand-in for the HOTween tween library (outside code): the namespaces that EnemyDetect names, and
// nothing in them is called. An empty namespace is seen only inside its own assembly, so
// src/Game.csproj compiles this file.
namespace Holoville.HOTween.Examples { }
