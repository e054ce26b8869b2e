/*
 * Declares an empty ProgressProcess class with no members or behaviour.
 */
using System.Windows;
using IxleRio.Module.Common;

namespace PrisaVel
{
    public class ProgressProcess
    {

    }
}
