/*
 * Star counter that unlocks a dance for every 5 stars. UpdateStarCount compares the dances earned
 * with the saved UnlockedDances; when more are earned, it saves the new count and sets the star
 * jumping. The next tap on the star then shows a pop-up naming the newest dance and plays a sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class StarCounting : MonoBehaviour
{
    [Header("Pop Up Things")]
    public GameObject popUp;
    public Text danceName;

    [Header("Dance Names In Order")]
    public AllDanceNames danceNames;

    public UISFX soundFX;
    public LoadLevel loadLevel;
    public static bool inADanceFloorFromDaySelect;

    private Animation anim;
    public Text starText;
    public int starCount;
    private int starInt;
    private int unlockedDances = 1;
    /// <summary>
    /// Static, so it survives scene loads; while an unlock is pending, the star jumps again
    /// whenever this object is enabled.
    /// </summary>
    public static bool alreadyLooked = true;

    private void Awake()
    {
      
        anim = GetComponent<Animation>();
     
    }

    private void OnEnable()
    {
        
        if (!alreadyLooked)
        {
            anim.Play("StarJumpsAround");
        }

        starText.text = starCount.ToString();

    }

    public void ButtonClick()
    {
        if(!alreadyLooked)
        {
            alreadyLooked = true;

            if(anim.IsPlaying("StarJumpsAround"))
            {
                anim.Play("StarStill");
            }

            // The newest earned dance; index 0 is the one everyone has.
            danceName.text = danceNames.danceName[starInt];

            popUp.SetActive(true);

            soundFX.PlayFx(9);

        }
        
    }

    public void UpdateStarCount(int count)
    {
        starCount = count;

        starText.text = starCount.ToString();

        // count / 5 is integer division: 17 stars give 3, so with 2 saved a new dance is found and
        // 3 is saved.
        starInt = Mathf.FloorToInt(count / 5);

        // A missing saved value counts as 0, so any total of 5 or more stars triggers the first
        // unlock.
        if (SaveLoadManager.Exists("UnlockedDances"))
        {
            unlockedDances = SaveLoadManager.LoadInt("UnlockedDances");
        }
        else unlockedDances = 0;


        // A dance earned since the saved count: the jumping star, and starInt saved as the new count.
        if(unlockedDances < starInt)
        {
           

            alreadyLooked = false;

            if (!anim.IsPlaying("StarJumpsAround"))
            {
                anim.Play("StarJumpsAround");
            }

            SaveLoadManager.SaveInt(starInt, "UnlockedDances");
        }

        
    }

    public void ClosePopUp()
    {
        popUp.SetActive(false);
    }

    public void GoToDanceFloor()
    {
        // The static flag is set before loading so the dance floor scene can read it.
        inADanceFloorFromDaySelect = true;
        loadLevel.LoadScene("DanceFloor");
    }
}
