/*
 * Counts its direct children that carry a BrickBehaviour, giving GameController the total to reach
 * for a level win.
 */
using UnityEngine;

public class LevelBehaviour : MonoBehaviour
{
    public int BrickAmount { get; private set; }

    private void OnEnable()
    {
        foreach (Transform brick in transform)
        {
            if (brick.GetComponent<BrickBehaviour>() != null)
            {
                BrickAmount++;
            }
        }
    }
}
