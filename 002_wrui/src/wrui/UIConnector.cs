/*
 * An empty MonoBehaviour in the wrui namespace with no fields or methods.
 */
using UnityEngine;

namespace wrui
{
		public class UIConnector : MonoBehaviour
		{
		}
}
