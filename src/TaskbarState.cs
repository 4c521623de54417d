/*
 * Taskbar state: inactive, or waiting for a first or second step.
 */
namespace AllCharsNS
{
    enum TaskbarState { Inactive, WaitFirst, WaitSecond }
}
