/* Stand-in for the two functions of Windows' user32.dll that Form1 declares, for Mono on Linux.
   The build makes libuser32.so of it beside the program, where Mono looks for "user32.dll".
   X has no Windows-style clipboard lock, so no window holds the clipboard open. */

void *GetOpenClipboardWindow(void)
{
    return 0;
}

/* No window, no title: nothing is copied but the terminating null, and 0 is returned. */
int GetWindowText(int hwnd, char *text, int count)
{
    if (count > 0)
        text[0] = 0;
    return 0;
}
