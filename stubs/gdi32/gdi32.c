/* Stand-in for Windows' gdi32.dll, which Mono lacks: AddFontResource adds the font file to
 * fontconfig's application fonts for this process and returns the number of fonts added (1 or 0). */
typedef struct _FcConfig FcConfig;
int FcConfigAppFontAddFile(FcConfig *config, const unsigned char *file);

int AddFontResource(const char *file)
{
    return FcConfigAppFontAddFile(0, (const unsigned char *) file) ? 1 : 0;
}
