/*
 * Draws a character's ground shadow as four UI image bars, one for each light standing over a
 * fixed ground corner. Initiate supplies the body and head transforms, and Update does nothing
 * until it has been called. Each frame the object follows the body on x and z. Each bar is then
 * sized from head height and its distance to its light, rotated to point away from that light, and
 * faded with distance.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerShadow : MonoBehaviour
{

    /// <summary>
    /// Shared by all instances, so each Awake rewrites the same four ground points. Entry i is the
    /// light for bar i.
    /// </summary>
    static Vector3[] lightSourceGrounds = new Vector3[4];

    /// <summary>
    /// Height of every light above the ground; it is the tall side of the similar triangles that
    /// give the shadow length.
    /// </summary>
    static float sourceHeight = 100f;
    private Transform targetPlayer;
    private Transform headTransform;

    private Vector3 position;
    private Vector3 headPosition;
    private Image[] shadowBars = new Image[4];

    // Use this for initialization
    void Awake()
    {
        // Expects at least four children, each carrying an Image.
        shadowBars[0] = transform.GetChild(0).GetComponent<Image>();
        shadowBars[1] = transform.GetChild(1).GetComponent<Image>();
        shadowBars[2] = transform.GetChild(2).GetComponent<Image>();
        shadowBars[3] = transform.GetChild(3).GetComponent<Image>();

        lightSourceGrounds[0] = new Vector3(-60, 0, 60);
        lightSourceGrounds[1] = new Vector3(60, 0, -60);
        lightSourceGrounds[2] = new Vector3(-60, 0, -60);
        lightSourceGrounds[3] = new Vector3(60, 0, 60);
        // y stays 0 because UpdatePositionRefs sets only x and z, which keeps the shadow on the
        // ground plane.
        position = Vector3.zero;
    }

    public void Initiate(Transform targetPlayer, Transform headTransform)
    {
        this.targetPlayer = targetPlayer;
        this.headTransform = headTransform;
    }


    // Update is called once per frame
    void Update()
    {
        if (targetPlayer != null)
        {
            UpdatePositionRefs();
            transform.position = position;
            for (int i = 0; i < 4; i++)
            {
                SetShadowRotationLength(shadowBars[i], lightSourceGrounds[i]);
            }
        }
    }

    private void UpdatePositionRefs()
    {
        position.x = targetPlayer.position.x;
        position.z = targetPlayer.position.z;
        // The head point is the ground point raised to the head's height, so only its y differs
        // from position.
        headPosition = position;
        headPosition.y = headTransform.position.y;
    }

    private void SetShadowRotationLength(Image shadowImage, Vector3 sourceGround)
    {
        float sourceDir = sourceGround.x > 0 ? 1 : -1;

        float distance = Utility.GetDistance(position, sourceGround);

        // Uses similar triangles, so head height must stay below sourceHeight. With head y 2 and
        // distance 49, the length is 2*49/98 = 1, which becomes a bar width of 40.
        float imageSize = headPosition.y * distance / (sourceHeight - headPosition.y);

        shadowImage.rectTransform.sizeDelta = new Vector2(imageSize * 40, 15.5f);

        Vector3 pos;
        pos = (position - sourceGround).normalized;
        // Vector3.Angle is unsigned (0 to 180 degrees from +z), so the light's x side supplies the
        // sign of the turn.
        float rot_z = Vector3.Angle(new Vector3(0, 0, 1), pos);
        shadowImage.rectTransform.transform.localEulerAngles = new Vector3(0, 0, rot_z * sourceDir);

        // Fades linearly to clear at distance 110 and stays clear beyond it. For example, distance
        // 55 gives alpha 0.5.
        float alpha = (110 - distance) / 110;
        alpha = Mathf.Max(alpha, 0);
        Color color = shadowImage.color;
        color.a = alpha;
        shadowImage.color = color;
    }


    private void SetShadowRotationLengthDay(Image shadowImage, Vector3 sourceGround)
    {
        float sourceDir = sourceGround.x > 0 ? 1 : -1;

        float distance = Utility.GetDistance(position, sourceGround);

        float imageSize = headPosition.y * distance / (sourceHeight - headPosition.y);

        shadowImage.rectTransform.sizeDelta = new Vector2(imageSize * 40, 15.5f);

        Vector3 pos;
        pos = (position - sourceGround).normalized;
        float rot_z = Vector3.Angle(new Vector3(0, 0, 1), pos);
        shadowImage.rectTransform.transform.localEulerAngles = new Vector3(0, 0, rot_z * sourceDir);

        float alpha = (110 - distance) / 110;
        alpha = Mathf.Max(alpha, 0);
        Color color = shadowImage.color;
        color.a = alpha;
        shadowImage.color = color;
    }
}
