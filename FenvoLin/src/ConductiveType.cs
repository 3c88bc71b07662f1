/*
 * Serializable enum of the two conductor codes, AL and CU, used by Conductive.
 */
namespace FenvoLin
{
    using System;

    [Serializable]
    public enum ConductiveType
    {
        AL,
        CU
    }
}
