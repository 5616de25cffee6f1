/*
 * Both methods are empty, so attaching this component adds no behaviour.
 */
using UnityEngine;
public class RainsplashBox : MonoBehaviour
{
	private void Start()
	{
	}
	private void Update()
	{
	}
}
