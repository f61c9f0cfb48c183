<?xml version="1.0" encoding="utf-8"?>
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:template name="field">
    <xsl:param name="name"/>
    <xsl:value-of select="/REPORT/FORMS/FORM[@MAJOR='true']/FIELD[@NAME=$name]"/>
  </xsl:template>
</xsl:stylesheet>
