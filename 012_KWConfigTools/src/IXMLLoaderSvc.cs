/*
 * WCF service contract with a single operation, LoadXml, which takes an XML file path.
 */
using System;
using System.ServiceModel;

namespace KW_ConfigTools
{
    [ServiceContract(Namespace = "http://tools.example/TELRINIA-ConfigTools_XML_Loader")]
    interface IXMLLoaderSvc
    {
        [OperationContract()]
        void LoadXml(String xmlPath);
    }
}
