/*
 * Puts this object's particle renderer at sorting order 3 on start.
 */
using System;
using UnityEngine;

[Serializable]
public class particleLayerOrder : MonoBehaviour
{
        public virtual void Start (){
                particleSystem.renderer.sortingOrder = 3;
        }

        public virtual void Update (){
        }
}
