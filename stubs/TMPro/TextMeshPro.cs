// Plain stand-in for the TextMesh Pro package (TMP_Text, the 3-D TextMeshPro).
using UnityEngine.UI;

namespace TMPro
{
	public abstract class TMP_Text : MaskableGraphic
	{
		[UnityEngine.SerializeField] private string m_text = "";
		public virtual string text { get => m_text; set => m_text = value ?? ""; }
	}

	public class TextMeshPro : TMP_Text { }
}
