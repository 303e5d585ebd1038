/*
 * Calls the native runtime's DLL initialize and terminate routines. If either throws, the
 * exception message is written to the console and the status is 0. Otherwise the native status is
 * returned.
 */
using System;

public class ManagedWrapper
{
    public static int minitialize()
    {
            int status = 1;
            try
            {
                status = Module1.__crt_dll_initialize();
            }
            catch (Exception e)
            {
                System.Console.WriteLine(e.Message);
                status = 0;
            }
            return status;
     }

    public static int mterminate()
    {
        int status = 1;
        try
        {
            status = Module1.__crt_dll_terminate();
        }
        catch (Exception e)
        {
            System.Console.WriteLine(e.Message);
            status = 0;
        }
        return status;
    }
}
