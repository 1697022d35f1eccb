/*
 * Acts as one day button on the level-select grid. Locked days ignore clicks. An unlocked day
 * plays a sound, sets the parent DaySelectMain's ID to the zero-based day (Day - 1) and asks it to
 * move the highlight.
 */
using UnityEngine;
using UnityEngine.UI;

public class DaySelectDay : MonoBehaviour
{
    public bool locked;
    public int Day;
    public Image Select;
    public GameObject Lock;
    public Image Star1;
    public Image Star2;
    public Image Star3;
    public DaySelectMain daySelect;

    public Color EnabledStar;

    public UISFX soundFX;
    public void Button()
    {
        if (!locked)
        {
            soundFX.PlayFx(2);
            // Day is 1-based, and ID indexes Levels, so this assumes Levels[i].Day == i + 1.
            daySelect.ID = Day - 1;
            daySelect.DaySelectMainVoid();
        }     
    }
}
