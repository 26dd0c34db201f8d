<?xml version="1.0" encoding="utf-8"?>
<!-- The meta tables of a ValvaRia exchange file (those of xsd\WCMETA.xsd). -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="xml" indent="yes" encoding="utf-8"/>
  <xsl:variable name="meta" select="' OPERATOR EQUIPMENT TOFP PROPERTY PARTICIPANT PROPX PARTHIST EQOPX EQSENS INTERFA PITSTD EQINTX EQSPSX PACKER DIRECTORY METHODGROUP MGMGX SINGLEMENTHOD MGSMX SMDGX COSTPOS SMCPX METACOL METAIDX METAOBJ METACLASS METAVER METALOG METATRASH '"/>
  <xsl:template match="/*">
    <WCMETA>
      <xsl:copy-of select="*[(contains($meta, concat(' ', local-name(), ' ')))]"/>
    </WCMETA>
  </xsl:template>
</xsl:stylesheet>
