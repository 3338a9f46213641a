/*
 * Namespaces that game files import with `using` but from which they use nothing. An empty declaration is enough
 * for each `using` to compile; a dotted name also declares its parent (PureMVC, cambrian, Stage, policy).
 */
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
namespace GameEventEnlisting { }
namespace DataStructLib { }
namespace CatLib { }
namespace KKUnityExtend { }
namespace Vectrosity { }
// UpgradeComponent.cs imports this checksum namespace and uses nothing from it.
namespace ICSharpCode.SharpZipLib.Checksums { }
