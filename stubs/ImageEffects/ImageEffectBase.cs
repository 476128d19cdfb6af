// Stand-in for Unity Standard Assets' ImageEffectBase (no renderer): the base of the project's
// image effects, holding the material they set values on. The material is made on first use.
using UnityEngine;

public class ImageEffectBase : MonoBehaviour
{
	Material _material;

	protected Material material
	{
		get
		{
			if (_material == null)
			{
				_material = new Material();
			}
			return _material;
		}
	}
}
