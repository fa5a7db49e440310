/*
 * Builds a fixed table of ten piece layouts when the object is constructed, each layout holding
 * nine positions that share one y value. The constructor sets that shared y before calling the
 * populate methods, because every populate method reads it while building its vectors. Each
 * populate method fills a nine-slot array, wraps it in a FieldSetup together with its type, and
 * adds the result to the dictionary. The key is the FieldSetupType read back from the new
 * FieldSetup. fieldSetupTypes lists the same ten types in a fixed order, so a caller can choose
 * one by index and then look up its layout.
 */
using UnityEngine;
using System.Collections.Generic;

public class FieldSetupCollections
{
    /// <summary>
    /// Holds one entry per populate method, filled only in the constructor. Dictionary.Add throws
    /// ArgumentException on a duplicate key, so two populate methods that produce the same type
    /// would make construction fail.
    /// </summary>
    public Dictionary<FieldSetupType, FieldSetup> fieldSetups;
    /// <summary>
    /// The order matches the order of the populate calls: POWERPLAY_ONE is at index 0 and
    /// REGULAR_SEVEN is at index 9. Code that picks a setup by index depends on this order, not on
    /// the dictionary's enumeration order.
    /// </summary>
    public FieldSetupType[] fieldSetupTypes;

    /// <summary>
    /// Shared y for every position in every layout. Only the x and z values differ between pieces
    /// and between setups.
    /// </summary>
    private float yPos;

    public FieldSetupCollections()
    {
        fieldSetups = new Dictionary<FieldSetupType, FieldSetup>();
        // This must be assigned before the populate calls below. Otherwise every vector would be
        // built with the field's default of 0f instead of 0.605.
        yPos = .605f;
        // Fills the type list independently of the dictionary. Adding a layout therefore means
        // updating both this list and the constructor's populate calls.
        PopulateFieldSetupTypes();
        PopulatePowerPlayOne();
        PopulatePowerPlayTwo();
        PopulatePowerPlayThree();
        PopulateRegularOne();
        PopulateRegularTwo();
        PopulateRegularThree();
        PopulateRegularFour();
        PopulateRegularFive();
        PopulateRegularSix();
        PopulateRegularSeven();
    }

    /// <summary>
    /// The array has a fixed length of 10, one slot per populate method. An eleventh type would
    /// need a larger array, or the assignment would throw IndexOutOfRangeException.
    /// </summary>
    void PopulateFieldSetupTypes()
    {
        fieldSetupTypes = new FieldSetupType[10];
        fieldSetupTypes[0] = FieldSetupType.POWERPLAY_ONE;
        fieldSetupTypes[1] = FieldSetupType.POWERPLAY_TWO;
        fieldSetupTypes[2] = FieldSetupType.POWERPLAY_THREE;
        fieldSetupTypes[3] = FieldSetupType.REGULAR_ONE;
        fieldSetupTypes[4] = FieldSetupType.REGULAR_TWO;
        fieldSetupTypes[5] = FieldSetupType.REGULAR_THREE;
        fieldSetupTypes[6] = FieldSetupType.REGULAR_FOUR;
        fieldSetupTypes[7] = FieldSetupType.REGULAR_FIVE;
        fieldSetupTypes[8] = FieldSetupType.REGULAR_SIX;
        fieldSetupTypes[9] = FieldSetupType.REGULAR_SEVEN;
    }

    #region POWERPLAY
    /// <summary>
    /// Each populate method follows the same pattern: nine positions assigned by slot, then wrapped
    /// and registered under its type. The slot index is passed unchanged into FieldSetup, so
    /// matching slots across setups hold the same piece role wherever the same coordinates
    /// reappear.
    /// </summary>
    void PopulatePowerPlayOne()
    {
        // Exactly nine slots. Every setup in this class uses nine, so code that reads a FieldSetup
        // can rely on that count for the layouts built here.
        Vector3[] piecePositions = new Vector3[9];
        piecePositions[0] = new Vector3(6.04f, yPos, -13.72f);
        piecePositions[1] = new Vector3(16.32f, yPos, -9.16f);
        piecePositions[2] = new Vector3(-4.09f, yPos, -14.65f);
        piecePositions[3] = new Vector3(-18.78f, yPos, -28.96f);
        piecePositions[4] = new Vector3(-14.8f, yPos, -9.7f);
        piecePositions[5] = new Vector3(-18.6f, yPos, -5.4f);
        piecePositions[6] = new Vector3(9.32f, yPos, 13.28f);
        piecePositions[7] = new Vector3(-1.49f, yPos, 9.03f);
        piecePositions[8] = new Vector3(-22.84f, yPos, 26.93f);

        // The type is passed explicitly here, and the dictionary key on the next line is read back
        // from the FieldSetup's own property.
        FieldSetup ps = new FieldSetup(piecePositions, FieldSetupType.POWERPLAY_ONE);
        fieldSetups.Add(ps.FieldSetupType, ps);
    }

    /// <summary>
    /// Shares slot 1 (16.32, -9.16) and slot 5 (-18.6, -5.4) with POWERPLAY_ONE; the other seven
    /// slots differ.
    /// </summary>
    void PopulatePowerPlayTwo()
    {
        Vector3[] piecePositions = new Vector3[9];

        piecePositions[0] = new Vector3(-0.57f, yPos, -14.23f);
        piecePositions[1] = new Vector3(16.32f, yPos, -9.16f);
        piecePositions[2] = new Vector3(0.06f, yPos, 14.85f);
        // The point (35.22, 0.88) in slot 3 recurs unchanged in POWERPLAY_THREE and REGULAR_ONE
        // through REGULAR_THREE.
        piecePositions[3] = new Vector3(35.22f, yPos, 0.88f);
        piecePositions[4] = new Vector3(-14.38f, yPos, -10.63f);
        piecePositions[5] = new Vector3(-18.6f, yPos, -5.4f);
        piecePositions[6] = new Vector3(10.25f, yPos, 12.85f);
        piecePositions[7] = new Vector3(-10.22f, yPos, 12.93f);
        piecePositions[8] = new Vector3(-27.5f, yPos, 21.33f);

        FieldSetup ps = new FieldSetup(piecePositions, FieldSetupType.POWERPLAY_TWO);
        fieldSetups.Add(ps.FieldSetupType, ps);
    }

    /// <summary>
    /// Keeps slots 3, 7 and 8 from POWERPLAY_TWO and nudges the rest. For example, slot 1 moves
    /// from (16.32, -9.16) to (16.15, -9.75).
    /// </summary>
    void PopulatePowerPlayThree()
    {
        Vector3[] piecePositions = new Vector3[9];

        piecePositions[0] = new Vector3(1.97f, yPos, -14.31f);
        piecePositions[1] = new Vector3(16.15f, yPos, -9.75f);
        piecePositions[2] = new Vector3(-0.87f, yPos, 14.84f);
        piecePositions[3] = new Vector3(35.22f, yPos, 0.88f);
        piecePositions[4] = new Vector3(-8.19f, yPos, -13.51f);
        piecePositions[5] = new Vector3(-18.09f, yPos, -8.03f);
        piecePositions[6] = new Vector3(11.69f, yPos, 12.17f);
        piecePositions[7] = new Vector3(-10.22f, yPos, 12.93f);
        piecePositions[8] = new Vector3(-27.5f, yPos, 21.33f);

        FieldSetup ps = new FieldSetup(piecePositions, FieldSetupType.POWERPLAY_THREE);
        fieldSetups.Add(ps.FieldSetupType, ps);
    }
    #endregion

    #region REGULAR
    /// <summary>
    /// The regular layouts spread wider than the power-play ones. Here z runs from -33.89 to 33.62,
    /// whereas POWERPLAY_THREE stays within -14.31 to 14.84.
    /// </summary>
    void PopulateRegularOne()
    {
        Vector3[] piecePositions = new Vector3[9];

        piecePositions[0] = new Vector3(1.72f, yPos, -33.89f);
        piecePositions[1] = new Vector3(15.47f, yPos, 10.26f);
        piecePositions[2] = new Vector3(25.07f, yPos, -23.47f);
        piecePositions[3] = new Vector3(35.22f, yPos, 0.88f);
        piecePositions[4] = new Vector3(-21.16f, yPos, -27.92f);
        piecePositions[5] = new Vector3(-18.09f, yPos, -8.03f);
        piecePositions[6] = new Vector3(11.27f, yPos, 33.62f);
        piecePositions[7] = new Vector3(-6.67f, yPos, 14.29f);
        piecePositions[8] = new Vector3(-27.5f, yPos, 21.33f);

        FieldSetup ps = new FieldSetup(piecePositions, FieldSetupType.REGULAR_ONE);
        fieldSetups.Add(ps.FieldSetupType, ps);
    }

    /// <summary>
    /// Reuses slots 0, 3, 4 and 8 from REGULAR_ONE; the other five slots move.
    /// </summary>
    void PopulateRegularTwo()
    {
        Vector3[] piecePositions = new Vector3[9];

        piecePositions[0] = new Vector3(1.72f, yPos, -33.89f);
        piecePositions[1] = new Vector3(26.41f, yPos, 21.96f);
        piecePositions[2] = new Vector3(-31.56f, yPos, -14.91f);
        piecePositions[3] = new Vector3(35.22f, yPos, 0.88f);
        piecePositions[4] = new Vector3(-21.16f, yPos, -27.92f);
        piecePositions[5] = new Vector3( 8.36f, yPos, -14.39f);
        piecePositions[6] = new Vector3(-0.43f, yPos, 35.65f);
        piecePositions[7] = new Vector3( 6.72f, yPos, 13.87f);
        piecePositions[8] = new Vector3(-27.5f, yPos, 21.33f);

        FieldSetup ps = new FieldSetup(piecePositions, FieldSetupType.REGULAR_TWO);
        fieldSetups.Add(ps.FieldSetupType, ps);
    }

    /// <summary>
    /// Slot 8 leaves the (-27.5, 21.33) point used by the earlier setups and moves to (27.26,
    /// -19.87).
    /// </summary>
    void PopulateRegularThree()
    {
        Vector3[] piecePositions = new Vector3[9];

        piecePositions[0] = new Vector3(-2.43f, yPos, -33.97f);
        piecePositions[1] = new Vector3(26.41f, yPos, 21.96f);
        piecePositions[2] = new Vector3(-26.73f, yPos, -22.45f);
        piecePositions[3] = new Vector3(35.22f, yPos, 0.88f);
        piecePositions[4] = new Vector3(-18.62f, yPos, -4.01f);
        piecePositions[5] = new Vector3( 7f, yPos, -15.07f);
        piecePositions[6] = new Vector3(-0.43f, yPos, 35.65f);
        piecePositions[7] = new Vector3( 6.72f, yPos, 13.87f);
        piecePositions[8] = new Vector3(27.26f, yPos, -19.87f);

        FieldSetup ps = new FieldSetup(piecePositions, FieldSetupType.REGULAR_THREE);
        fieldSetups.Add(ps.FieldSetupType, ps);
    }

    /// <summary>
    /// Moves slot 3 off the recurring (35.22, 0.88) point to (30.47, 15.12).
    /// </summary>
    void PopulateRegularFour()
    {
        Vector3[] piecePositions = new Vector3[9];

        piecePositions[0] = new Vector3(-6.5f, yPos, -34.05f);
        piecePositions[1] = new Vector3(-7.67f, yPos, 13.99f);
        piecePositions[2] = new Vector3(-26.73f, yPos, -22.45f);
        piecePositions[3] = new Vector3(30.47f, yPos, 15.12f);
        piecePositions[4] = new Vector3(-17.86f, yPos, -3.67f);
        piecePositions[5] = new Vector3(16.15f, yPos, -9.9f);
        piecePositions[6] = new Vector3(3.22f, yPos, 35.4f);
        piecePositions[7] = new Vector3(10.53f, yPos, 13.19f);
        piecePositions[8] = new Vector3(-24.28f, yPos, 24.64f);

        FieldSetup ps = new FieldSetup(piecePositions, FieldSetupType.REGULAR_FOUR);
        fieldSetups.Add(ps.FieldSetupType, ps);
    }

    /// <summary>
    /// Shares slots 0, 2, 4, 6 and 8 with REGULAR_FOUR. Slot 1 differs only slightly in z, 13.99
    /// versus 14.
    /// </summary>
    void PopulateRegularFive()
    {
        Vector3[] piecePositions = new Vector3[9];

        piecePositions[0] = new Vector3(-6.5f, yPos, -34.05f);
        piecePositions[1] = new Vector3(-7.67f, yPos, 14f);
        piecePositions[2] = new Vector3(-26.73f, yPos, -22.45f);
        piecePositions[3] = new Vector3(25.04f, yPos, -23.88f);
        piecePositions[4] = new Vector3(-17.86f, yPos, -3.67f);
        piecePositions[5] = new Vector3(3.01f, yPos, -15.66f);
        piecePositions[6] = new Vector3(3.22f, yPos, 35.4f);
        piecePositions[7] = new Vector3(23.75f, yPos, 25.74f);
        piecePositions[8] = new Vector3(-24.28f, yPos, 24.64f);

        FieldSetup ps = new FieldSetup(piecePositions, FieldSetupType.REGULAR_FIVE);
        fieldSetups.Add(ps.FieldSetupType, ps);
    }

    /// <summary>
    /// Pulls every piece in close: x spans -17.78 to 16.39 and z spans -15.06 to 14.72, similar to
    /// the power-play ranges.
    /// </summary>
    void PopulateRegularSix()
    {
        Vector3[] piecePositions = new Vector3[9];

        piecePositions[0] = new Vector3(-1.84f, yPos, -15.06f);
        piecePositions[1] = new Vector3(-3.09f, yPos, 14.41f);
        piecePositions[2] = new Vector3(-12.15f, yPos, -12.53f);
        piecePositions[3] = new Vector3(16.39f, yPos, -8.28f);
        piecePositions[4] = new Vector3(-17.78f, yPos, -4.35f);
        piecePositions[5] = new Vector3(10.47f, yPos, -13.54f);
        piecePositions[6] = new Vector3(6.01f, yPos, 14.72f);
        piecePositions[7] = new Vector3(14.09f, yPos, 10.73f);
        piecePositions[8] = new Vector3(-10.97f, yPos, 12.01f);

        FieldSetup ps = new FieldSetup(piecePositions, FieldSetupType.REGULAR_SIX);
        fieldSetups.Add(ps.FieldSetupType, ps);
    }

    /// <summary>
    /// Seven of the nine slots lie at negative z, between -14.9 and -4.7; only slots 7 and 8 are on
    /// the positive side.
    /// </summary>
    void PopulateRegularSeven()
    {
        Vector3[] piecePositions = new Vector3[9];

        piecePositions[0] = new Vector3(-6.08f, yPos, -14.6f);
        piecePositions[1] = new Vector3(.05f, yPos, -14.9f);
        piecePositions[2] = new Vector3(-16.47f, yPos, -9.1f);
        piecePositions[3] = new Vector3(12.74f, yPos, -11.8f);
        piecePositions[4] = new Vector3(-18.97f, yPos, -4.7f);
        piecePositions[5] = new Vector3(6.57f, yPos, -14.2f);
        piecePositions[6] = new Vector3(-12.04f, yPos, -12.2f);
        piecePositions[7] = new Vector3(14.09f, yPos, 11f);
        piecePositions[8] = new Vector3(-10.97f, yPos, 12.3f);

        // This is the last Add in the constructor's sequence. After it returns, the dictionary
        // holds ten entries, matching the ten-element type list.
        FieldSetup ps = new FieldSetup(piecePositions, FieldSetupType.REGULAR_SEVEN);
        fieldSetups.Add(ps.FieldSetupType, ps);
    }

    #endregion
}
