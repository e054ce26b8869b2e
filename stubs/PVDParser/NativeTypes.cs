// Stand-in for the native PVD parser module's header types: the module handle (HINSTANCE__) and the
// records that the parser's exported functions hand to the managed wrapper. Strings are zero-terminated
// UTF-16 pointers and flags are 8-bit, as in the native header; the memory belongs to the parser.

public struct HINSTANCE__
{
    public int unused;
}

public unsafe struct _PVD_DECL_NAME_INFO
{
    public char* szDeclName;
    public char* szTitle;
    public char* szIconPath;
    public byte ucFileType;
}

public unsafe struct _PVD_ROOT_TREE_INFO
{
    public char* szDeclName;
    public char* szItemName;
    public byte ucFileType;
    public uint dwRowNo;
    public uint dwNest;
    public byte bIsHidden;
    public byte bIsInvalid;
    public char* szIconPath;
}

public unsafe struct _PVD_TREE_INFO
{
    public char* szItemName;
    public uint dwRowNo;
    public uint dwNest;
    public byte bIsHidden;
    public byte bIsInvalid;
    public byte bIsParent;
    public byte bCollapsed;
    public byte bIsDetail;
}

public unsafe struct _PVD_ITEM_INFO
{
    public uint dwPathId;
    public uint dwDataId;
    public uint dwRowNo;
    public uint dwNest;
    public byte ucDataType;
    public byte bIsParent;
    public byte bIsHidden;
    public byte bIsInvalid;
    public char* szItemName;
    public char* szItemPath;
    public char* szDataTypeName;
    public char* szInitValue;
}
