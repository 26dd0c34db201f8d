<?xml version="1.0" encoding="utf-8"?>
<!-- The user tables of a ValvaRia exchange file (all but those of xsd\WCMETA.xsd and the export's own SETTINGS note). -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="xml" indent="yes" encoding="utf-8"/>
  <xsl:variable name="meta" select="' OPERATOR EQUIPMENT TOFP PROPERTY PARTICIPANT PROPX PARTHIST EQOPX EQSENS INTERFA PITSTD EQINTX EQSPSX PACKER DIRECTORY METHODGROUP MGMGX SINGLEMENTHOD MGSMX SMDGX COSTPOS SMCPX METACOL METAIDX METAOBJ METACLASS METAVER METALOG METATRASH SETTINGS '"/>
  <xsl:template match="/*">
    <WCUSER>
      <xsl:copy-of select="*[not(contains($meta, concat(' ', local-name(), ' ')))]"/>
    </WCUSER>
  </xsl:template>
</xsl:stylesheet>
