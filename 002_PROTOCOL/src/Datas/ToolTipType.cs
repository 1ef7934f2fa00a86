// Written from its callers, in the form of the generated enums beside it.

namespace Datas
{

public enum ToolTipType : int
{
  FirstLoading = 0,
  ToolTip_FirstLoading = FirstLoading,
  ToolTip_Loading = 1,
};


}
