namespace Lanrerel
{
	/// <summary>
	/// Image.FromFile 을 이 컴퓨터의 경로 구분자로 엽니다. Mono 의 libgdiplus 는 MONO_IOMAP 을 따르지 않아
	/// 코드의 "\" 경로(예: StartupPath + "\\skin\\...")를 열지 못합니다.
	/// </summary>
	internal static class ImageFile
	{
		public static System.Drawing.Image FromFile(string as_file)
		{
			return System.Drawing.Image.FromFile(as_file.Replace('\\', System.IO.Path.DirectorySeparatorChar));
		}
	}
}
