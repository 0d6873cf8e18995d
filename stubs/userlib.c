/* Stand-in for the suite's user-dictionary editor userlib.dll (UserDict, called by
 * OrfoSetupForm.buttonUserDictionaries_Click). The editor is not rebuilt: this one only says
 * which language it was opened for. */
#include <stdint.h>
#include <stdio.h>

uint32_t UserDict(void *module, void *s1, void *s2, void *s3, int16_t language,
    int16_t interfaceLanguage, void *font)
{
    (void)module;
    (void)s1;
    (void)s2;
    (void)s3;
    (void)interfaceLanguage;
    (void)font;
    printf("userlib: user dictionaries opened for language %d\n", language);
    fflush(stdout);
    return 0;
}
