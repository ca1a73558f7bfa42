/*
 * On enable, turns off emission on this object's particle systems and their children's, waits one
 * frame, then turns emission back on and replays each system with its children.
 */
using System.Collections;
using UnityEngine;

public class CFX_ShurikenThreadFix : MonoBehaviour
{
        private ParticleSystem[] systems;

        void OnEnable()
        {
                // Cached so the coroutine re-enables exactly the systems found here.
                systems = GetComponentsInChildren<ParticleSystem>();
                foreach(ParticleSystem ps in systems)
                {
                        ps.enableEmission = false;
                }
                StartCoroutine("WaitFrame");
        }

        IEnumerator WaitFrame()
        {
                yield return null;

                foreach(ParticleSystem ps in systems)
                {
                        ps.enableEmission = true;
                        ps.Play(true);
                }
        }
}
