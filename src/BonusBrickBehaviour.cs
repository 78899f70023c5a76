/*
 * A brick that, when destroyed, also drops a copy of its bonus prefab at its own position.
 */
using UnityEngine;

public class BonusBrickBehaviour : BrickBehaviour
{
    [SerializeField] private GameObject _bonusPrefab;

    protected override void DestroyBrick()
    {
        base.DestroyBrick();
        // Runs after base destruction, which is safe because Destroy only takes effect at the end
        // of the frame.
        CreateBonus();
    }

    private void CreateBonus()
    {
        Instantiate(_bonusPrefab, transform.position, Quaternion.identity);
    }
}
