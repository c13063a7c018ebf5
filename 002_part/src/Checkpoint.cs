/*
 * Marks one numbered point on the track and reacts when the player or an enemy enters its trigger.
 * The number is parsed from the object's name, and a racer whose count is one below it gets an
 * AddCheckpoint message. On the checkpoint flagged Finish, Start finds and hides the GUIFinish
 * panel, Update keeps it centred, and FinishThisShit shows it with a win or loss text and sends
 * the player EndGame. An enemy that reaches the finish clears Win, so a later player arrival shows
 * a loss.
 */
using UnityEngine;

public class Checkpoint : MonoBehaviour
{

    private int _number;
    public bool Finish = false;
    private GameObject _finishGUI;
    public int Tutorial = -1;
    public bool Win = true;

    private void Start()
    {
        // The name must be "Checkpoint" followed by digits, since the first 10 characters are
        // skipped: "Checkpoint3" gives 3. A non-numeric tail makes Convert throw.
        _number = System.Convert.ToInt32(name.Substring(10));

        if (Finish)
        {
            _finishGUI = GameObject.Find("GUIFinish");
            // Centres a 500 by 150 panel: on a 1920 by 1080 screen the inset starts at (710, 465),
            // and the text offset below lands on its centre (960, 540).
            _finishGUI.GetComponent<GUITexture>().pixelInset = new Rect(Screen.width / 2 - 250, Screen.height / 2 - 75, 500, 150);
            _finishGUI.transform.FindChild("Text").GetComponent<GUIText>().pixelOffset = new Vector2(_finishGUI.GetComponent<GUITexture>().pixelInset.x + _finishGUI.GetComponent<GUITexture>().pixelInset.width / 2, _finishGUI.GetComponent<GUITexture>().pixelInset.y + _finishGUI.GetComponent<GUITexture>().pixelInset.height / 2);
            // The panel is hidden only after it has been found, because GameObject.Find returns
            // active objects only. FinishThisShit reactivates it through the stored reference.
            _finishGUI.SetActive(false);
            transform.FindChild("Finish").GetComponent<ParticleSystem>().Play();

        }
    }

    private void Update()
    {
        // Holding C and pressing F runs the normal finish check, and holding C and pressing L
        // forces a loss.
        if (Input.GetKey(KeyCode.C))
        {
            if (Input.GetKeyDown(KeyCode.F))
                FinishThisShit();
            if (Input.GetKeyDown(KeyCode.L))
                FinishThisShit(false);
        }
        // Recomputed every frame so the panel stays centred if the screen size changes.
        if (Finish)
        {
            _finishGUI.GetComponent<GUITexture>().pixelInset = new Rect(Screen.width / 2 - 250, Screen.height / 2 - 75, 500, 150);
            _finishGUI.transform.FindChild("Text").GetComponent<GUIText>().pixelOffset = new Vector2(_finishGUI.GetComponent<GUITexture>().pixelInset.x + _finishGUI.GetComponent<GUITexture>().pixelInset.width / 2, _finishGUI.GetComponent<GUITexture>().pixelInset.y + _finishGUI.GetComponent<GUITexture>().pixelInset.height / 2);

        }
    }

    /// <summary>
    /// Does nothing except on the Finish checkpoint. When _checkwin is false, the loss text is
    /// shown whatever Win holds.
    /// </summary>
    private void FinishThisShit(bool _checkwin = true)
    {
        if (Finish)
        {
            _finishGUI.SetActive(true);
            GameObject.Find("Player").SendMessage("EndGame", SendMessageOptions.DontRequireReceiver);
            if (!_checkwin)
            {
                // A saved Language of 0, or no saved value, selects the English text; any other
                // value selects the second text.
                if (PlayerPrefs.GetInt("Language") == 0)
                    _finishGUI.transform.FindChild("Text").GetComponent<GUIText>().text = "You lose!";
                else
                    _finishGUI.transform.FindChild("Text").GetComponent<GUIText>().text = "Ты проиграл!";
                _finishGUI.transform.FindChild("GUIGoNext").SendMessage("FailureSet", SendMessageOptions.DontRequireReceiver);

            }
            else if (Win)
            {
                if (PlayerPrefs.GetInt("Language") == 0)
                    _finishGUI.transform.FindChild("Text").GetComponent<GUIText>().text = "You win!";
                else
                    _finishGUI.transform.FindChild("Text").GetComponent<GUIText>().text = "Ты победил!";
                // The next level index is saved whenever a next level exists, the same test as the
                // finish panel's Next Level. With 4 levels and level 2 loaded, 4 > 3 saves 3. With
                // level 3 loaded, 4 > 4 saves nothing.
                if (Application.levelCount > Application.loadedLevel + 1)
                    Events.SaveIntValue("Levels", Application.loadedLevel + 1);
            }
            else
            {
                if (PlayerPrefs.GetInt("Language") == 0)
                    _finishGUI.transform.FindChild("Text").GetComponent<GUIText>().text = "You lose!";
                else
                    _finishGUI.transform.FindChild("Text").GetComponent<GUIText>().text = "Ты проиграл!";
                _finishGUI.transform.FindChild("GUIGoNext").SendMessage("FailureSet", SendMessageOptions.DontRequireReceiver);
            }
        }
    }
        
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            // Progress advances only in order: a player with CurrentCheckPoint 2 is counted by
            // Checkpoint3 and ignored by every other checkpoint.
            if (other.GetComponent<TestControl>().CurrentCheckPoint == _number - 1)
                other.SendMessage("AddCheckpoint", SendMessageOptions.DontRequireReceiver);
            if (Tutorial > -1)
                GameObject.Find("GUITutorial").SendMessage("NewText", Tutorial, SendMessageOptions.DontRequireReceiver);
            // Cleared after entry so each tutorial text is sent only on the first pass.
            Tutorial = -1;
            FinishThisShit();
        }

        if (other.tag == "Enemy")
        {
            if (other.GetComponent<EnemyAI>().CurrentCheckPoint == _number - 1)
                other.SendMessage("AddCheckpoint", SendMessageOptions.DontRequireReceiver);

            if (Finish)
            {
                other.SendMessage("WinLolka", SendMessageOptions.DontRequireReceiver);
                // Win is cleared on any enemy arrival, whatever that enemy's checkpoint count.
                Win = false;
            }
        }
    }
}
