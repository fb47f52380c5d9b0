namespace TeltaRex
{
	/// <summary>
	/// 하루 크게 보기 창. FormDiaryMain 의 필드 uc_dayZoom1 의 형식으로만 쓰인다.
	/// </summary>
	public class FormDayZoom : System.Windows.Forms.Form
	{
	}
}
