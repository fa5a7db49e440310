/*
 * Describes an ahead-of-time converter by the model type it handles and its version information.
 */
using System;

namespace FullSerializer
{
    public interface fsIAotConverter
    {
        Type ModelType { get; }
        fsAotVersionInfo VersionInfo { get; }
    }
}
