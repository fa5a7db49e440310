/*
 * Presentation phase, started with a PresentationPhaseInput and shown or hidden through SetActive.
 */
using UnityEngine;

public interface PhaseFour
{
    void StartPhaseFour(PresentationPhaseInput input);
    void SetActive(bool active);
}
