namespace QuizFaber.Utils
{
	public enum DebugLevel {Info = 0, Warning, Error };
}
