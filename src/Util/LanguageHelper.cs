/*
 * Picks Chinese only when the culture name is exactly zh-CN, so zh-TW gets English. It then merges
 * the matching Language/<name>.xaml dictionary into the application resources.
 */
using System;
using System.Globalization;
using System.Windows;

namespace SpeedMonitor.Util
{
	public static class LanguageHelper
	{
		public static string Language { get; private set; }

		public static void LoadLanguage()
		{
			Language = CultureInfo.CurrentCulture.Name == "zh-CN" ? "zh-CN" : "en-US";
			Application.Current.Resources.MergedDictionaries.Add(new ResourceDictionary
			{
				Source = new Uri(string.Format("pack://application:,,,/Language/{0}.xaml", Language))
			});
		}

		/// <summary>
		/// Gives null for a key that is missing or not a string.
		/// </summary>
		public static string GetValue(string key)
		{
			return Application.Current.Resources[key] as string;
		}
	}
}
