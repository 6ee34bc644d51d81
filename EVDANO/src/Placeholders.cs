using System;

namespace EVDANO
{
    // Types that the settings name but whose contents nothing reads.

    [Serializable]
    public class VisualPara
    {
    }

    [Serializable]
    public class BIGTAB_GROUP
    {
    }

    [Serializable]
    public class OEM_USR3_BASE
    {
    }

    [Serializable]
    public class USR3_INIT_DATA
    {
    }
}
