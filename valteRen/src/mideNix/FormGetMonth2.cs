namespace mideNix
{
	// 할부 개월수와 이자율을 묻는 창: uc_treeInput 이 부르는 이름. mideNix.FormGetMonth (001) 가 같은 창이다.
	public class FormGetMonth2 : FormGetMonth
	{
	}
}
