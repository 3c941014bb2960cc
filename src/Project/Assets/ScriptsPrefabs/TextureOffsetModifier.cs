/*
 * This scrolls a material's main texture offset, either at a steady velocity per second or by a
 * fixed step at set intervals. Only the instance stored in the static boss field does this work,
 * and other instances do nothing. Each axis of the offset wraps to 0 once it reaches 1 or -1.
 */
using UnityEngine;

public class TextureOffsetModifier : MonoBehaviour 
{
    public enum OFFSET_TYPE
    {
        SMOOTH,
        JUMPS
    }

    public OFFSET_TYPE offsetType = OFFSET_TYPE.JUMPS;

    public Vector2 smoothRelativeVelocity = new Vector2(0, 0.5f);
    public Vector2 jumpsRelativeOffset = new Vector2(0, 0.1f);
    public float timeBetweenJumps = 0.1f;

    public Material material;

    private float timePassed = 0;

    /// <summary>
    /// The first instance to run Start claims this field, and nothing here resets it.
    /// </summary>
    public static TextureOffsetModifier boss;

    void Start()
    {
        if (boss == null)
        {
            boss = this;
        }
    }
    void Update() 
    {
        if (boss != null && boss == this)
        {
            if (offsetType == OFFSET_TYPE.SMOOTH)
            {
                material.mainTextureOffset += smoothRelativeVelocity * Time.deltaTime;
            }
            else if (offsetType == OFFSET_TYPE.JUMPS)
            {
                timePassed += Time.deltaTime;
                
                if (timePassed >= timeBetweenJumps)
                {
                    material.mainTextureOffset += jumpsRelativeOffset;
                    // Subtracting the interval keeps the leftover time. For example, a 0.13 s
                    // frame with a 0.1 s interval makes one jump and carries 0.03 s to the next
                    // frame. At most one jump happens per frame.
                    timePassed -= timeBetweenJumps;
                }
            }

            // The two axes wrap separately, so one reaching the limit doesn't reset the other.
            if (material.mainTextureOffset.x >= 1 || material.mainTextureOffset.x <= -1)
            {
                material.mainTextureOffset = new Vector2(0, material.mainTextureOffset.y);
            }

            if (material.mainTextureOffset.y >= 1 || material.mainTextureOffset.y <= -1)
            {
                material.mainTextureOffset = new Vector2(material.mainTextureOffset.x, 0);
            }
        }
    }
}
