using UnityEngine;
using UnityEngine.UI;

public class LevelStarsHandler : MonoBehaviour
{
    public static LevelStarsHandler myScript;

    public int _iLevelNo;

    public int _iStarCount;

    public Image[] im_Stars;

    void Awake()
    {
        myScript = this;
    }

    void Start()
    {
        // GetInt returns 0 for a missing key, so reading before the key is seeded still gives 0.
        _iStarCount = PlayerPrefs.GetInt(MyGamePrefs.LevelStars[_iLevelNo-1]);

        if (!PlayerPrefs.HasKey(MyGamePrefs.LevelStars[_iLevelNo - 1]))
        {
            PlayerPrefs.SetInt(MyGamePrefs.LevelStars[_iLevelNo - 1], 0);
        }
        Check_Stars();

    }

    /// <summary>
    /// Only 0 and 3 switch all stars. Any other count shows the first star, and the second only for
    /// two, so im_Stars needs at least three images.
    /// </summary>
    void Check_Stars()
    {
        if (_iStarCount == 0)
        {
            for (int i = 0; i < im_Stars.Length; i++)
            {
                im_Stars[i].enabled = false;
            }
        }
        else if (_iStarCount == 3)
        {
            for (int i = 0; i < im_Stars.Length; i++)
            {
                im_Stars[i].enabled = true;
            }
        }
        else
        {
            im_Stars[0].enabled = true;
            im_Stars[1].enabled = _iStarCount == 2;
            im_Stars[2].enabled = false;
        }
    }
}
