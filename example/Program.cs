// The engine's part and no more: builds the scene's object, lets the engine call its components'
// Awake and Start, and clicks the share button.
using UnityEngine;

GameObject gameObject = new GameObject("Main");
gameObject.AddComponent<Main>();
gameObject.AddComponent<Screenshot>();
gameObject.AddComponent<ShareButtonController>().ShareButtonOnClick();
