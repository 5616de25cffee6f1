/*
 * Empty MonoBehaviour with no members; attaching it adds no behaviour.
 */
using UnityEngine;
using SimpleJson;

public class MngrRank : MonoBehaviour {

}
