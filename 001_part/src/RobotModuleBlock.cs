/*
 * Shows a single module as a sprite and a text label, with both always recoloured together.
 */
using UnityEngine;
using TMPro;

public class RobotModuleBlock : MonoBehaviour
{
    public SpriteRenderer spBlock;
    public TextMeshPro textBlock;
    public void setText(string content)
    {
        textBlock.text = content;
    }

    public void setColor(Color color)
    {
        spBlock.color = color;
        textBlock.color = color;
    }
}
