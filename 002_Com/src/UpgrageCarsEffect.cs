/*
 * On any collision, switches off two light objects on every object tagged Cars. It switches them
 * back on for the colliding object if its tag contains "Cars", shakes _Camera and plays each
 * listed particle system. That collision also sets LightsCall, and on the next Update the flag
 * starts one LightBlinking run. The coroutine turns the same lights off on every Cars object,
 * including the lights just lit, and after ten seconds turns them back on for all of them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UpgrageCarsEffect : MonoBehaviour {

    public GameObject _Camera;

    public List<ParticleSystem> ParticleSystems;
    public bool ParticleEnable;
    public bool LightsCall;

    void Start() {

    }
    public void OnCollisionEnter(Collision col) {
        GameObject[] allObjects = GameObject.FindGameObjectsWithTag("Cars");
        Debug.Log("Total Objects Count" + allObjects.Length);
        for (int i = 0; i < allObjects.Length; i++) {
            // The lights are children 0 and 1 of the third child under the first child's first
            // child. Any Cars object without that hierarchy makes GetChild throw.
            allObjects[i].gameObject.transform.GetChild(0).GetChild(0).GetChild(2).GetChild(0).gameObject.SetActive(false);
            allObjects[i].gameObject.transform.GetChild(0).GetChild(0).GetChild(2).GetChild(1).gameObject.SetActive(false);
        }

        if (col.transform.tag.Contains("Cars")) {
            LightsCall = true;
            col.gameObject.transform.GetChild(0).GetChild(0).GetChild(2).GetChild(0).gameObject.SetActive(true);
            col.gameObject.transform.GetChild(0).GetChild(0).GetChild(2).GetChild(1).gameObject.SetActive(true);
        }


        // iTween shakes the camera by 0.15 units along z for 0.1 seconds.
        iTween.ShakePosition(_Camera.gameObject, iTween.Hash("z", 0.15f, "time", 0.1f));

        foreach (ParticleSystem g in ParticleSystems) {
            g.Play();
        }

    }

    public IEnumerator LightBlinking() {
        GameObject[] PlayerObjects1 = GameObject.FindGameObjectsWithTag("Cars");
        for (int i = 0; i < PlayerObjects1.Length; i++) {
            PlayerObjects1[i].gameObject.transform.GetChild(0).GetChild(0).GetChild(2).GetChild(0).gameObject.SetActive(false);
            PlayerObjects1[i].gameObject.transform.GetChild(0).GetChild(0).GetChild(2).GetChild(1).gameObject.SetActive(false);
        }
        yield return new WaitForSeconds(10f);
        GameObject[] PlayerObjects = GameObject.FindGameObjectsWithTag("Cars");
        for (int i = 0; i < PlayerObjects.Length; i++) {
            PlayerObjects[i].gameObject.transform.GetChild(0).GetChild(0).GetChild(2).GetChild(0).gameObject.SetActive(true);
            PlayerObjects[i].gameObject.transform.GetChild(0).GetChild(0).GetChild(2).GetChild(1).gameObject.SetActive(true);
        }
    }

    public void Update() {
        // A collision sets LightsCall; this starts LightBlinking once and clears the flag.
        if (LightsCall) {
            StartCoroutine(LightBlinking());
            LightsCall = false;

        }
    }
}
