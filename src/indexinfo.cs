using UnityEngine;

// Looked up by gameplay by type; nothing of it is called.
public class indexinfo : MonoBehaviour {
}
