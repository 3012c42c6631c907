using UnityEngine;

// The character customization screen.
public class CustomizeCharacterController : MonoBehaviour {
}
