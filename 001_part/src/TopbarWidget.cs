/*
 * Lays out a robot top bar from left to right. The level sprite is centred one Space after the
 * name text's preferred width, and Signal sits one more Space past the sprite's right edge.
 */
using UnityEngine;
using UnityEngine.UI;

public class TopbarWidget : MonoBehaviour
{
    public float Space;
    public TMPro.TextMeshPro TMProRobotName;
    public SpriteRenderer RenderLevel;
    public GameObject Signal;
    
    public void UpdateTopbarPosition()
    {
        float robotNamePos = TMProRobotName.preferredWidth;
        float levelPos = RenderLevel.bounds.extents.x;
        RenderLevel.transform.localPosition = new Vector3(robotNamePos + Space + levelPos, 0f, 0f);
        Signal.transform.localPosition = new Vector3(robotNamePos + Space + levelPos * 2 + Space, 0f, 0f);
    }
    
    public void UpdateSubpanelTobarPosition()
    {
        float robotNamePos = TMProRobotName.preferredWidth;
        float robotNamePosY = TMProRobotName.preferredHeight;
        float levelPosY = RenderLevel.bounds.extents.y;
        float levelPos = RenderLevel.bounds.extents.x;
        // Uses the same x layout, plus a y of minus half the name height plus the sprite's half
        // height; for a name height of 40 and a half height of 10, both items sit at y -10.
        RenderLevel.transform.localPosition = new Vector3(robotNamePos + Space + levelPos, -robotNamePosY/2 + levelPosY, 0f);
        Signal.transform.localPosition = new Vector3(robotNamePos + Space + levelPos * 2 + Space, -robotNamePosY/2 + levelPosY, 0f);
    }
}
