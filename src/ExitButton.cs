/*
 * Quits the application when called, typically from a UI button.
 */
using UnityEngine;

public class ExitButton : MonoBehaviour
{
    public void Exit()
    {
        Application.Quit();
    }
}
