/*
 * Contract: add string values, save with a bool result, return an int.
 */
namespace IxleRio.Module.CommandLine.Eres
{
    public interface IEresFile
    {
        void Add(string value);
        bool Save();
        int GetLParam();
    }
}
