/*
 * Scene component that shows a two-colour percentage bar. initProzent loads a green and a red
 * texture from Resources and sets the direction, updateProzent recomputes the percentage from a
 * new value, and paint draws both textures as GUI buttons. initProzent has to run first, because
 * it sets the target and the textures.
 */
using UnityEngine;

public class IWProzent : MonoBehaviour
{
    private int targetValue;
    private int currentValue;
    public Texture greenTexture;
    public Texture redTexture;
    private int prozent;
    private bool aufsteigend;

    public void initProzent(int newTargetValue, bool newAufsteigend)
    {
        this.targetValue = newTargetValue;
        this.greenTexture = (Texture) Resources.Load("Stage1/GUI/gruenBalken");
        this.redTexture = (Texture) Resources.Load("Stage1/GUI/rotBalken");
        this.aufsteigend = newAufsteigend;
        if (this.aufsteigend)
            this.prozent = 0;
        else
            this.prozent = 100;
    }

    public void updateProzent(int newValue)
    {
        this.currentValue = newValue;
        // The value 999 is stored but leaves prozent unchanged.
        if (this.currentValue == 999)
            return;
        this.calculateProzent();
    }

    private void calculateProzent()
    {
        float num;
        // Ascending gives the remaining share and descending gives the reached share: target 50
        // and value 10 give 80 and 20 respectively.
        if (this.aufsteigend)
            num = 100f - (float) this.currentValue / (float) this.targetValue * 100f;
        else
            num = (float) this.currentValue / (float) this.targetValue * 100f;
        this.prozent = (int) num;
    }

    public void paint(Vector3 prozentPosition)
    {
        // The position's z is used as the screen y. Red is drawn over the green starting at
        // x+prozent, so prozent 80 leaves 80 px green and 20 px red; the button results are
        // ignored.
        GUI.Button(new Rect(prozentPosition.x, prozentPosition.z, 100f, 20f), this.greenTexture);
        GUI.Button(new Rect(prozentPosition.x + (float) this.prozent, prozentPosition.z, (float) (100 - this.prozent), 20f), this.redTexture);
    }
}
