// Namespaces the views import that hold nothing of their own.
namespace Gastables { }
namespace InstrumentComms { }
namespace TigerInstrument { }
namespace Utilities { }
