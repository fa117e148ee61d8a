using System;

namespace TextBrowser
{
  /// <summary>
  /// The character sets of the password generator, the defaults that ClassOptions.LoadIniFile
  /// takes for its generator settings.
  /// </summary>
  public class ClassPasswordGenerator
  {
    public const string PASSGEN_PASSWORD_CHECK_UPPERCASE = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
    public const string PASSGEN_PASSWORD_CHECK_LOWERCASE = "abcdefghijklmnopqrstuvwxyz";
    public const string PASSGEN_PASSWORD_CHECK_NUMBERS   = "0123456789";
    public const string PASSGEN_PASSWORD_CHECK_SPECIAL   = "!#$%&()*+,-./:;<=>?@[]^_{|}~";
  }
}
