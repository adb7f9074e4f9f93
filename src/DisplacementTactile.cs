using UnityEngine;

/// <summary>
/// Drags the bin with one finger, letting it glide on after release using a recent drag movement.
/// </summary>
public class DisplacementTactile : MonoBehaviour {

    private bool activateTact;
    public float leftLimit; //Position minimum où la poubelle peut aller (position X)
    public float rightLimit; //Position maximum où la poubelle peut aller (position X)
    public float deceleration = 5;
    private float previousWorldPos; //Position du doigt dans le monde à la frame précédente
    private float currentWorldPos; //Position du doigt dans le monde
    private float accurateDeltaWorldPos;
    private float deltaWorldPos; //La distance entre la position du doigt du tour actuel par rapport au précédent
    private float decelerationCoef;
    public GUIStyle style; //Utilisé pour les tests

    private Camera cameraComp;
    private bool fingerEnter = true; //Utilisé pour éviter les "sauts" de la poubelle lors de la pression de l'écran
    private float[] memory;
    private int memoryIndex;
    private int memoryLength = 10;

    #region Encapsulation

    public bool ActivateTact
    {
        get { return activateTact; }
        set { activateTact = value; }
    }

    #endregion

    void Start()
    {
        // On resume the next touch counts as a new press, so the bin does not jump to where the
        // finger is now.
        GameEvents.OnLevelPauseOrResume += (paused) => { if (!paused) fingerEnter = true; };

        cameraComp = GameObject.Find("Main Camera").GetComponent<Camera>();
        if (cameraComp == null)
        {
            Debug.LogError("Error: 'Main Camera' was not found");
            return;
        }

        decelerationCoef = 0;

        memory = new float[memoryLength];
    }

    void Update()
    {
        // Nothing moves while time is stopped, which also holds the glide during a pause.
        if (activateTact && Time.timeScale != 0)
        {
            float trashX = transform.position.x;

            //Le joueur touche l'écran
            if (Input.touchCount > 0)
            {
                
                float worldPos = cameraComp.ScreenToWorldPoint(Input.GetTouch(0).position).x;
                
                //Si le doigt vient d'entrer en contact avec l'écran, on met previous pos = current pos pour éviter les sauts du déchet
                if (fingerEnter)
                    previousWorldPos = worldPos;
                else
                    previousWorldPos = currentWorldPos;
                
                currentWorldPos = worldPos;

                deltaWorldPos = currentWorldPos - previousWorldPos;

                StoreValue(deltaWorldPos);

                fingerEnter = false;
            }
            //Si on ne touche pas l'écran
            else
            {
                // Only on the first frame after release: take the last non-zero drag step and
                // start the glide at full strength.
                if (!fingerEnter)
                {
                    accurateDeltaWorldPos = GetAccurateValue();

                    decelerationCoef = 1;
                }

                // Below the threshold the glide stops decaying, so a tiny drift can remain.
                if (decelerationCoef > 0.001f)
                {
                    decelerationCoef = Mathf.Lerp(decelerationCoef, 0, Time.deltaTime * deceleration); // deceleration
                }

                // The factor 50 turns the stored per-frame step into a per-second rate, e.g. a 0.1
                // step gives 5 units per second at full strength.
                deltaWorldPos = accurateDeltaWorldPos * decelerationCoef * Time.deltaTime * 50;

                // Resetting here makes the next touch start from its own position.
                fingerEnter = true;
            }
           

            //On éviter que le déchet n'aille hors de la zone de jeu
            deltaWorldPos = Mathf.Clamp(trashX + deltaWorldPos, leftLimit, rightLimit) - trashX;

            transform.Translate(deltaWorldPos, 0, 0);
        }
    }

    private float GetAccurateValue()
    {
        // Searches back from the last written slot around the ring for the most recent non-zero
        // step, so a still finger right before release does not stop the glide.
        for (int back = 1; back <= memoryLength; back++)
        {
            int i = (memoryIndex - back + memoryLength) % memoryLength;
            if (memory[i] != 0) return memory[i];
        }

        // Zero means no movement was recorded.
        return 0;
    }

    private void StoreValue(float value)
    {
        // The index wraps before the last slot, so the final one of the ten is never written.
        if (memoryIndex >= memoryLength - 1) memoryIndex = 0;

        memory[memoryIndex] = value;

        memoryIndex++;
    }
}
