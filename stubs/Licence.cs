// Stand-in for the licence classes of the six Aspose libraries: no licence is accepted here, so
// every SetLicense refuses and the libraries run unlicensed.
using System;

namespace Aspose.Licensing
{
    public class RefusedLicense
    {
        public void SetLicense(string sPath)
        {
            throw new InvalidOperationException("Licence refused: the Aspose stand-in accepts no licence (" + sPath + ").");
        }
    }
}

namespace Aspose.Words { public class License : Aspose.Licensing.RefusedLicense { } }
namespace Aspose.Cells { public class License : Aspose.Licensing.RefusedLicense { } }
namespace Aspose.Slides { public class License : Aspose.Licensing.RefusedLicense { } }
namespace Aspose.Pdf { public class License : Aspose.Licensing.RefusedLicense { } }
namespace Aspose.Email { public class License : Aspose.Licensing.RefusedLicense { } }
namespace Aspose.Imaging { public class License : Aspose.Licensing.RefusedLicense { } }
