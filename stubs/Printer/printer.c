/*
 * Stand-in for the native receipt printer library (Printer.dll) that MainUIManager.cs imports with
 * [DllImport("Printer", EntryPoint = "unitysendmessage")] static extern int unitysendmessage(byte[]).
 * No printer is touched: the bytes sent are appended to a file.
 *
 * Built as libPrinter.so (stubs/Native.targets); Mono finds it through the dllmap in
 * 002_LanguageCoreU/LanguageCoreU.dll.config.
 *
 * Environment:
 *   PRINTER_OUT     file the bytes are appended to (default "printer.out" in the current directory).
 *   PRINTER_RESULT  when set, its number is answered instead of 1 (e.g. 54: out of paper or cover
 *                   open, the failure MainUIManager.UpdateAndReplenishment.cs handles).
 *
 * The C# signature passes only the array, no length. The runtime pins a byte[] and hands over the
 * address of its first element; the element count sits in the array header just before it (Mono:
 * MonoArray.max_length; .NET: the length field, zero-padded on 64-bit), one pointer-sized word
 * before the data. That count is what is written. A NUL inside the data ends it, as the text is a
 * C string for a printer.
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

int unitysendmessage(const unsigned char *message)
{
	const char *path = getenv("PRINTER_OUT");
	const char *result = getenv("PRINTER_RESULT");
	size_t len = 0;
	if (message != NULL) {
		len = (size_t)((const uintptr_t *)message)[-1];
		const unsigned char *nul = memchr(message, 0, len);
		if (nul != NULL)
			len = (size_t)(nul - message);
	}
	FILE *f = fopen(path != NULL && *path ? path : "printer.out", "ab");
	if (f != NULL) {
		fwrite(message, 1, len, f);
		fclose(f);
	}
	return result != NULL && *result ? atoi(result) : 1;
}
