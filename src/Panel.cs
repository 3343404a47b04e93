/*
 * Forwards a click on the attached MButton as an OnTaped event that carries this panel's ID. The
 * panel's sprite switches between the "ability_on" and "ability_off" images, either on direct
 * calls or through a repeating blink coroutine. StopBlink ends that loop and leaves the off image
 * showing.
 */
using System.Collections;
using UnityEngine;

public class Panel : MonoBehaviour
{
    public int ID;
    MButton button;
    
    public event PanelEvent OnTaped;

    private void Start()
    {
        button = gameObject.GetComponent<MButton>();
        // Requires an MButton on the same object; the handler is added once, here.
        button.onClick += delegate(MButton a) { Tap(); };
    }

    void Update()
    {
        
    }

    public void killRecolor()
    {
        SpriteRenderer[] sprite = gameObject.GetComponentsInChildren<SpriteRenderer>();
        foreach (SpriteRenderer ss in sprite)
        {
            // Only children whose object name is exactly "Icon" get the red tint.
            if (ss.gameObject.name == "Icon")
            {
                ss.color = new Color(1.0f, 0.235f, 0.235f);
            }
        }
    }

    void Tap()
    {
        if (OnTaped != null)
            OnTaped(ID);
    }

    public void BecomeActive()
    {
        gameObject.GetComponent<SpriteRenderer>().sprite = StaticData.Images["ability_on"];
    }

    public void BecomeInActive()
    {
        gameObject.GetComponent<SpriteRenderer>().sprite = StaticData.Images["ability_off"];
    }

    public void StartBlink()
    {
        StartCoroutine(Blink());

    }

    public void StopBlink()
    {
        // Stops every coroutine running on this component, not just the blink.
        StopAllCoroutines();
        gameObject.GetComponent<SpriteRenderer>().sprite = StaticData.Images["ability_off"];
    }

    IEnumerator Blink()
    {
        bool metka = false;

        while (true)
        {
            if (!metka)
            {
                gameObject.GetComponent<SpriteRenderer>().sprite =
                    StaticData.Images["ability_on"];
            }
            else
            {
                gameObject.GetComponent<SpriteRenderer>().sprite =
                    StaticData.Images["ability_off"];
            }
            // Each image holds for 0.3 seconds, plus a wait until the next fixed update after the
            // flag flips.
            yield return new WaitForSeconds(0.3f);
            metka = !metka;
            yield return new WaitForFixedUpdate();
        }
    }
}
