<?xml version="1.0" encoding="utf-8"?>
<!-- The plainest working TOTAL report XML to MISMO 2.6 GSE style sheet: the form-specific sheets set
     $FormType and include this one. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="xml" indent="yes"/>
  <xsl:template match="/">
    <VALUATION_RESPONSE MISMOVersionID="2.6">
      <REPORT AppraisalFormType="{$FormType}" AppraiserFileIdentifier="{REPORT/ORDER/IDENTIFICATION/FNMA_FILENUMBER}">
        <PROPERTY _StreetAddress="{REPORT/ORDER/LOCATION/SUBPROPADDRESS}"/>
      </REPORT>
    </VALUATION_RESPONSE>
  </xsl:template>
</xsl:stylesheet>
