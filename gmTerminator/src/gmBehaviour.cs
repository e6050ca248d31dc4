/*
 * Part of the partial gm component; it returns the component itself as a MonoBehaviour.
 */
using UnityEngine;

namespace gmTerminator{
    public partial class gm : MonoBehaviour{
        public MonoBehaviour sbMonoBehaviour{get{return this;}}
    }
}
