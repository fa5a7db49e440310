/*
 * Makes the shot reference points of a MinigameTransform adjustable while the scene runs. For
 * every reference, Start spawns a small cube at its position and two spheres at the same x and z,
 * with heights taken from its lower and upper bounds; these markers can be moved by hand. An
 * on-screen button then builds a new reference list from the markers' current positions and
 * assigns it to the asset. The three marker lists are matched to the references by index.
 */
using System.Collections.Generic;
using UnityEngine;

public class MinigameTransformEditor : MonoBehaviour
{

    public MinigameTransform minigameTransform;
    List<GameObject> ourCubes;
    List<GameObject> lowerBounds;
    List<GameObject> upperBounds;

    List<ShotRef> shotRefs;
    List<ShotRef> newShotRefs;
    // Start is called before the first frame update
    void Start()
    {
        // Holds the asset's own list object, so the button's index lookups read the references
        // that existed at Start, even after the asset's list has been replaced.
        shotRefs = minigameTransform.shotReferences;
        ourCubes = new List<GameObject>();
        lowerBounds = new List<GameObject>();
        upperBounds = new List<GameObject>();
        for (int i = 0; i < shotRefs.Count; i++)
        {
            Debug.Log(shotRefs[i].shotType.ToString() + " at " + shotRefs[i].refPosition.ToString());
            GameObject temp = GameObject.CreatePrimitive(PrimitiveType.Cube);
            temp.transform.position = shotRefs[i].refPosition;
            temp.name = shotRefs[i].shotType.ToString();
            temp.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
            // The marker colliders are switched off so the markers take part in no physics
            // contacts.
            temp.GetComponent<BoxCollider>().enabled = false;
            ourCubes.Add(temp);

            GameObject lower_bound = GameObject.CreatePrimitive(PrimitiveType.Sphere);
            lower_bound.name = shotRefs[i].shotType.ToString() + "_Lower_bound";
            // heightBounds.x is the lower height and heightBounds.y the upper one, as the upper
            // sphere below and the button both read them.
            lower_bound.transform.position = new Vector3(shotRefs[i].refPosition.x,
                shotRefs[i].heightBounds.x, shotRefs[i].refPosition.z);
            lower_bound.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
            lower_bound.GetComponent<SphereCollider>().enabled = false;
            lowerBounds.Add(lower_bound);

            GameObject upper_bound = GameObject.CreatePrimitive(PrimitiveType.Sphere);
            upper_bound.name = shotRefs[i].shotType.ToString() + "_Upper_bound";
            upper_bound.transform.position = new Vector3(shotRefs[i].refPosition.x,
                shotRefs[i].heightBounds.y, shotRefs[i].refPosition.z);
            upper_bound.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
            upper_bound.GetComponent<SphereCollider>().enabled = false;
            upperBounds.Add(upper_bound);
        }
    }
    private void OnGUI()
    {

        using (new GUILayout.AreaScope(new Rect(10, 10, 100, 100)))
        {
            if (GUILayout.Button("Update Value bla bla bla bla bla"))
            {
                newShotRefs = new List<ShotRef>();
                for (int i = 0; i < ourCubes.Count; i++)
                {

                    ShotRef tempShot = new ShotRef();
                    // Type and hit time come from the original reference; only the position and
                    // height bounds come from the moved markers.
                    tempShot.shotType = shotRefs[i].shotType;
                    tempShot.refPosition = ourCubes[i].transform.position;
                    tempShot.hitNormalizedTime = shotRefs[i].hitNormalizedTime;
                    tempShot.heightBounds = new Vector2(lowerBounds[i].transform.position.y,
                                                        upperBounds[i].transform.position.y);
                    newShotRefs.Add(tempShot);
                }
                minigameTransform.shotReferences = newShotRefs;
            }
        }
    }

}
