/*
 * Adds a WS-Security header to a SOAP 1.1 envelope held as an XDocument. AddWsseSecurity builds a
 * Security element with one UsernameToken per WsseAuthenticationToken. It then appends that
 * element to the existing soap Header, or creates a Header just before Body. Each token's
 * Identifier, Username and Password become the wsu:Id attribute, the Username element and the
 * Password element text.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace Mercury.Library
{
    public static class WsseAuthentication
    {
        private const string SoapNamespace = "http://schemas.xmlsoap.org/soap/envelope/";
        private const string WsuNamespace = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd";
        private const string WsseNamespace = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd";
        private const string WssePasswordType = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-username-token-profile-1.0#PasswordText";

        private static readonly XNamespace soap = SoapNamespace;
        private static readonly XNamespace wsu = WsuNamespace;
        private static readonly XNamespace wsse = WsseNamespace;

        /// <summary>
        /// Returns null when the Envelope has no Header. If the root is not a soap Envelope,
        /// Element returns null and the second Element call throws NullReferenceException.
        /// </summary>
        private static XElement GetSoapHeader(XDocument document)
        {
            return document.Element(soap + "Envelope").Element(soap + "Header");
        }

        private static XElement CreateTokenElement(WsseAuthenticationToken token)
        {
            // The xmlns:wsu declaration sits on each token so the wsu:Id prefix is declared
            // locally. The password is written as given and marked with the PasswordText type.
            XElement element = new XElement(wsse + "UsernameToken",
                new XAttribute(XNamespace.Xmlns + "wsu", WsuNamespace),
                new XAttribute(wsu + "Id", token.Identifier),
                new XElement(wsse + "Username", token.Username),
                new XElement(wsse + "Password", new XAttribute("Type", WssePasswordType), token.Password));

            return element;
        }

        private static XElement CreateSecurityElement(List<WsseAuthenticationToken> tokens)
        {
            XElement element = new XElement(wsse + "Security", new XAttribute(XNamespace.Xmlns + "wsse", WsseNamespace));

            // A null list yields an empty Security element rather than no header.
            if (tokens != null)
            {
                foreach (WsseAuthenticationToken token in tokens)
                {
                    element.Add(CreateTokenElement(token));
                }
            }

            return element;
        }

        public static void AddWsseSecurity(XDocument document, List<WsseAuthenticationToken> tokens)
        {
            // A null document is ignored with no error.
            if (document != null)
            {
                XElement securityElement = CreateSecurityElement(tokens);
                XElement soapHeader = GetSoapHeader(document);
                if (soapHeader == null)
                {
                    // Header must precede Body in the envelope, so it is inserted before it; a
                    // missing Body throws here.
                    XElement body = document.Element(soap + "Envelope").Element(soap + "Body");
                    body.AddBeforeSelf(new XElement(soap + "Header", securityElement));
                }
                else
                {
                    // Calling AddWsseSecurity twice on one document adds a second Security element
                    // to the same Header.
                    soapHeader.Add(securityElement);
                }
            }
        }
    }

    public class WsseAuthenticationToken
    {
        // Properties

        public string Identifier { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }

        public WsseAuthenticationToken(string strIdentifier, string strUsername, string strPassword)
        {
            this.Identifier = strIdentifier;
            this.Username = strUsername;
            this.Password = strPassword;

        }
    }
}
