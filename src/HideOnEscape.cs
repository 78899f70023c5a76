/*
 * Hides its own object when Escape is released; the object stays hidden until something
 * reactivates it.
 */
using UnityEngine;

public class HideOnEscape : MonoBehaviour
{
    private void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            gameObject.SetActive(false);
        }
    }
}
