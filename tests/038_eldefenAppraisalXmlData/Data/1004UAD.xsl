<?xml version="1.0" encoding="utf-8"?>
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <!-- common.xsl comes from the same style sheet package, through XmlResourceResolver. -->
  <xsl:include href="common.xsl"/>
  <xsl:template match="/REPORT">
    <VALUATION_RESPONSE>
      <PROPERTY>
        <xsl:attribute name="_StreetAddress"><xsl:call-template name="field"><xsl:with-param name="name" select="'Address'"/></xsl:call-template></xsl:attribute>
        <xsl:attribute name="_City"><xsl:call-template name="field"><xsl:with-param name="name" select="'City'"/></xsl:call-template></xsl:attribute>
      </PROPERTY>
      <xsl:for-each select="FORMS/FORM/PHOTO">
        <PHOTO _Description="{@DESCRIPTION}" _FileName="{.}"/>
      </xsl:for-each>
    </VALUATION_RESPONSE>
  </xsl:template>
</xsl:stylesheet>
