/*
 * Animates a result dialog in, then removes it either at once or after shrinking it and flying it
 * to UIManager's neglect position; iTween drives each step by calling back into this object.
 */
using UnityEngine;

public class UI_Result : MonoBehaviour
{

    private float changeTime = 0.3f;
    private float moveTime = 0.3f;

    private bool handleResult = true;

    //opoen the result dialog
    public void updateResult(bool isResult)
    {
        handleResult = isResult;

        // Starting from zero scale makes the dialog pop up to full size, and easeOutBack
        // overshoots slightly before settling.
        transform.localScale = Vector3.zero;
        iTween.ScaleTo(gameObject, iTween.Hash("scale", Vector3.one, "time", changeTime, "oncomplete", "changeFinish", "oncompletetarget", gameObject, "easetype", iTween.EaseType.easeOutBack));
    }
    //animation call back method
    private void changeFinish()
    {

        if (handleResult)
        {
            Destroy(gameObject);
        }
        else
        {

            if (gameObject != null)
            {
                // The shrink to 0.4 and the move use the same time, so they run together and end
                // together.
                iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(0.4f, 0.4f, 1.0f), "time", moveTime, "easetype", iTween.EaseType.linear));
            }
            if (gameObject != null)
            {
                iTween.MoveTo(gameObject, iTween.Hash("position", UIManager.instance.getNeglectPoisition(), "time", moveTime, "oncomplete", "moveFinish", "oncompletetarget", gameObject, "easetype", iTween.EaseType.easeInBack));
            }
        }

    }

    private void moveFinish()
    {
        Destroy(gameObject);
    }

}
