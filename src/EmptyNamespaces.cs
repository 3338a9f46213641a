// Namespaces that game files import with `using` but from which they use nothing (the libraries behind them are not
// part of this project). An empty declaration is enough for each `using` to compile; a dotted name also declares its
// parent (PureMVC, cambrian, Stage, policy).
namespace cambrian.Net { }
namespace cambrian.tools { }
namespace cambrian.ctr { }
namespace cambrian.audio { }
namespace cambrian.utils { }
namespace HS { }
namespace PureMVC.Interfaces { }
namespace PureMVC.Patterns { }
namespace EnumDefine { }
namespace Stage.MotionEditor { }
namespace ProtoBuf { }
namespace Proto { }
namespace StaticDataManager { }
namespace FenveRen { }
namespace UnityTimer { }
namespace TABLE { }
namespace Zenvalor { }
namespace S { }
namespace policy.protocol { }
namespace XmlExportData { }
namespace Utils { }
namespace SimpleFramework { }
namespace ProtocolServiceNamespace { }
namespace LibCommoncs { }
namespace LITJson { }
namespace GameEventEnlisting { }
namespace DataStructLib { }
namespace CatLib { }
namespace KKUnityExtend { }
namespace Vectrosity { }
// SharpZipLib 0.86's checksum namespace; the referenced 1.x package calls it ICSharpCode.SharpZipLib.Checksum.
// UpgradeComponent.cs imports the old name and uses nothing from it.
namespace ICSharpCode.SharpZipLib.Checksums { }
