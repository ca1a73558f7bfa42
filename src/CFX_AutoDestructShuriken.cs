/*
 * Polls the particle system every half second and, once neither it nor its children are alive,
 * deactivates or destroys the object and ends the polling.
 */
using System.Collections;
using UnityEngine;

[RequireComponent(typeof(ParticleSystem))]
public class CFX_AutoDestructShuriken : MonoBehaviour
{
        /// <summary>
        /// When true, the object is kept for reuse: deactivating stops the coroutine, and each
        /// re-enable starts a fresh one through OnEnable.
        /// </summary>
        public bool OnlyDeactivate;

        void OnEnable()
        {
                StartCoroutine("CheckIfAlive");
        }

        IEnumerator CheckIfAlive()
        {
                while(true)
                {
                        yield return new WaitForSeconds(0.5f);
                        if(!GetComponent<ParticleSystem>().IsAlive(true))
                        {
                                if(OnlyDeactivate)
                                {
                                        gameObject.SetActive(false);
                                }
                                else
                                        GameObject.Destroy(gameObject);
                                break;
                        }
                }
        }
}
