/* Stand-in for kernel32.dll's AttachConsole off Windows (see README).
 * A process started from a terminal already writes to its parent's console,
 * so there is nothing to attach: report success, as Windows does. */
int AttachConsole(int dwProcessId)
{
    (void)dwProcessId;
    return 1;
}
