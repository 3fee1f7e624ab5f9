namespace GameCommonLib
{
	/// <summary>
	/// One T per process, made the first time Instance is read.
	/// </summary>
	public static class GenericSingleton<T> where T : class, new()
	{
		private static T _instance;

		public static T Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new T();
				}
				return _instance;
			}
		}
	}
}
