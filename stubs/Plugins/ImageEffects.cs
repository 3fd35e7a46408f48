// Stand-in of Unity's Standard Assets image effects: ImageEffectBase makes its material from its shader on
// first use; MotionBlur holds its blur amount. Nothing is drawn.
using UnityEngine;

public class ImageEffectBase : MonoBehaviour
{
	public Shader shader;
	private Material m_Material;

	protected Material material
	{
		get
		{
			if (m_Material == null)
			{
				m_Material = new Material (shader);
			}
			return m_Material;
		}
	}
}

public class MotionBlur : ImageEffectBase
{
	public float blurAmount;
}
