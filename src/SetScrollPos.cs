using UnityEngine;

/// <summary>
/// Sits on the row of level cards and scrolls it so that the highest unlocked level comes into view.
/// </summary>
public class SetScrollPos : MonoBehaviour
{
    public float Spacing;

    public void SetPos()
    {
        int unlocked = PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels);
        transform.localPosition = new Vector3(-(unlocked - 1) * Spacing, transform.localPosition.y, transform.localPosition.z);
    }
}
