/*
 * Checks ErrorText through a language file written to a temp file: a code with a key in the file
 * is translated, an unlisted code is formatted through the "WBS ERR 0x{0:X2}" key, and a key the
 * file lacks comes back as it stands.
 */
using System.IO;
using PWGSERVICE;
using Xunit;

namespace PWGService.Tests
{
    public class ErrorTextTests
    {
        [Theory, BothClasses]
        public void ErrorText_TranslatesKnownCodes_AndFormatsUnknownOnes(System.Type Kind)
        {
            string LanguageFile = Path.GetTempFileName();
            // Translate splits each line at its first '=', so the second key keeps its format
            // item, and 0x55 formats as "55".
            File.WriteAllLines(LanguageFile, new[] { "INVALID_SIGN=Firma non valida", "WBS ERR 0x{0:X2}=Errore sconosciuto 0x{0:X2}" });
            dynamic Client = System.Activator.CreateInstance(Kind);
            Client.SetTranslate(new TRANSLATE.Translate(LanguageFile));

            Assert.Equal("Firma non valida", Client.ErrorText((int)WBS_ERROR.INVALID_SIGN));
            Assert.Equal("Errore sconosciuto 0x55", Client.ErrorText(0x55));
            // a code whose key the language file lacks comes back as its key
            Assert.Equal("NO_CREDIT", Client.ErrorText((int)WBS_ERROR.ER23));
            File.Delete(LanguageFile);
        }
    }
}
