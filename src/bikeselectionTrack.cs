/*
 * Keeps a two-piece track looping on three named scenes. Start takes a segment length, a start
 * offset and a gap for the finish marker from the loaded scene name, then places Track[0].
 * Afterwards, when this object passes TimeFinishLine by 1.5 units or leaves a collider whose name
 * contains resetTrack, one piece jumps to the next end point and the marker follows it. triggered
 * and canMoveTrack lock out both paths until setting runs four seconds later, and trackBool
 * alternates which piece jumps.
 */
using UnityEngine;

public class bikeselectionTrack : MonoBehaviour
{
    public GameObject[] Track = new GameObject[2];
    public GameObject TimeFinishLine;

    Vector3 position;
    public float distance;

    float endPoint;
    float segmentLength;
    bool canMoveTrack;
    bool triggered;
    bool trackBool = true;
    int level;

    void Start()
    {
        canMoveTrack = true;
        triggered = false;

        endPoint += segmentLength;

        // Scene names other than these three leave endPoint, segmentLength, position and level_ID
        // at zero, so the marker is never moved by the branches below.
        if (Application.loadedLevelName.Equals("GamePlay"))
        {
            // Example: endPoint 158 puts the marker at z 68 and Track[0] at z 158.
            endPoint = segmentLength = 158f;
            position = new Vector3(0, 0.0f, 0.0f);

            TimeFinishLine.transform.position = new Vector3(3.6f, -8.36f, (endPoint - 90));
            level_ID = 1;
        }

        else if (Application.loadedLevelName.Equals("snowLevel"))
        {
            level_ID = 2;
            endPoint = 150f;
            segmentLength = 150f;
            position = new Vector3(2.0f, 16.2f, 0.0f);
            TimeFinishLine.transform.position = new Vector3(3.6f, -8.36f, endPoint - 20);
        }
        else if (Application.loadedLevelName.Equals("Forest"))
        {
            level_ID = 3;
            endPoint = 178.2f;
            segmentLength = 146.3f;
            position = new Vector3(11.8f, -14.2f, 0.0f);
            TimeFinishLine.transform.position = new Vector3(7f, -8.36f, endPoint - 10);
        }

        Track[0].transform.position = new Vector3(position.x, position.y, endPoint);
    }

    int level_ID;

    // Update is called once per frame
    void Update()
    {
        // This fires once the object is at least 1.5 units past the marker along z. triggered
        // keeps it from repeating every frame while the object stays past it.
        if (TimeFinishLine.transform.position.z - transform.position.z <= -1.5 && !triggered)
        {
            canMoveTrack = true;
            triggered = true;


            if (canMoveTrack)
            {
                // Example on GamePlay: endPoint goes from 158 to 316, Track[1] moves to z 316 and
                // the marker moves to z 226.
                endPoint += segmentLength;

                if (trackBool)
                {
                    Track[1].transform.position = new Vector3(position.x, position.y, endPoint);
                }
                else
                {
                    Track[0].transform.position = new Vector3(position.x, position.y, endPoint);
                }

                // Flipping the flag makes the next crossing move the other piece, so the two
                // pieces alternate.
                trackBool = !trackBool;

                if (level_ID == 1)
                {
                    TimeFinishLine.transform.position = new Vector3(3.6f, -8.36f, (endPoint - 90f));
                }
                else if (level_ID == 2)
                {
                    TimeFinishLine.transform.position = new Vector3(3.6f, -8.36f, endPoint - 20);
                }
                else if (level_ID == 3)
                {
                    TimeFinishLine.transform.position = new Vector3(7f, -8.36f, endPoint - 10);
                }

                canMoveTrack = false;
                // setting is called by name, so renaming that method stops the re-arm without any
                // error.
                Invoke("setting", 4);
            }
        }
    }



    void OnTriggerExit(Collider col)
    {
        if (col.name.Contains("resetTrack"))
        {
            // This is set before the canMoveTrack check, so the distance check in Update also stays
            // quiet for this crossing.
            triggered = true;

            if (canMoveTrack)
            {
                endPoint += segmentLength;

                if (trackBool)
                {
                    Track[1].transform.position = new Vector3(position.x, position.y, endPoint);
                }
                else
                {
                    Track[0].transform.position = new Vector3(position.x, position.y, endPoint);
                }

                trackBool = !trackBool;

                if (level_ID == 1)
                {
                    TimeFinishLine.transform.position = new Vector3(3.6f, -8.36f, (endPoint - 90f));
                }
                else if (level_ID == 2)
                {
                    TimeFinishLine.transform.position = new Vector3(3.6f, -8.36f, endPoint - 20);
                }
                else if (level_ID == 3)
                {
                    TimeFinishLine.transform.position = new Vector3(7f, -8.36f, endPoint - 10);
                }
                canMoveTrack = false;
                Invoke("setting", 4);
            }
        }
    }

    /// <summary>
    /// This re-arms both paths. Until it runs, canMoveTrack and triggered block any further move.
    /// </summary>
    void setting()
    {
        canMoveTrack = true;
        triggered = false;
    }
}
