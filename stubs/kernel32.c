/* Ersatz für GetPrivateProfileString aus der Windows-API (kernel32), den
 * Ini.IniFile über [DllImport("kernel32")] aufruft. Wird als libkernel32.so neben das
 * Programm gebaut; mono findet sie dort. Abschnitt und Schlüssel ohne Beachtung der
 * Groß-/Kleinschreibung, Vorgabewert, wenn der Eintrag fehlt. */
#include <stdio.h>
#include <string.h>
#include <strings.h>
#include <ctype.h>

static char *trimmen(char *s)
{
	char *e;
	while (isspace((unsigned char)*s)) s++;
	e = s + strlen(s);
	while (e > s && isspace((unsigned char)e[-1])) *--e = 0;
	return s;
}

static int kopieren(char *ret, int size, const char *wert)
{
	int n = (int)strlen(wert);
	if (size <= 0) return 0;
	if (n > size - 1) n = size - 1;
	memcpy(ret, wert, n);
	ret[n] = 0;
	return n;
}

int GetPrivateProfileString(const char *section, const char *key, const char *def,
                            char *ret, int size, const char *filePath)
{
	char zeile[4096];
	int imAbschnitt = 0;
	FILE *f = fopen(filePath, "r");
	if (f != NULL) {
		while (fgets(zeile, sizeof zeile, f) != NULL) {
			char *z = trimmen(zeile);
			char *gleich;
			if (*z == '[') {
				char *ende = strchr(z, ']');
				if (ende != NULL) *ende = 0;
				imAbschnitt = strcasecmp(trimmen(z + 1), section) == 0;
			} else if (imAbschnitt && (gleich = strchr(z, '=')) != NULL) {
				*gleich = 0;
				if (strcasecmp(trimmen(z), key) == 0) {
					fclose(f);
					return kopieren(ret, size, trimmen(gleich + 1));
				}
			}
		}
		fclose(f);
	}
	return kopieren(ret, size, def != NULL ? def : "");
}
