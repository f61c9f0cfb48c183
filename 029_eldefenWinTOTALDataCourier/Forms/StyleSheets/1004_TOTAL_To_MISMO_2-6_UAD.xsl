<?xml version="1.0" encoding="utf-8"?>
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:variable name="FormType">FNM1004</xsl:variable>
  <xsl:include href="TOTAL_To_MISMO_2-6_COMMON.xsl"/>
</xsl:stylesheet>
