<?xml version="1.0" encoding="utf-8"?>
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" encoding="utf-8"/>
  <xsl:template match="/Manifest/tool">
    <html>
      <head>
        <title><xsl:value-of select="toolName"/></title>
        <style>
          body { font-family: Segoe UI, Arial, sans-serif; background: #172037; color: #e8ecf4; margin: 24px; }
          td { padding: 4px 12px 4px 0; vertical-align: top; }
        </style>
      </head>
      <body>
        <h1><xsl:value-of select="toolName"/></h1>
        <p><xsl:value-of select="appDescription"/></p>
        <table>
          <tr><td>Version</td><td><xsl:value-of select="version"/></td></tr>
          <tr><td>Type</td><td><xsl:value-of select="toolType"/></td></tr>
          <tr><td>Kontakt</td><td><xsl:value-of select="contacts"/></td></tr>
          <tr><td>Copyright</td><td><xsl:value-of select="copyright"/></td></tr>
          <tr><td>GUID</td><td><xsl:value-of select="toolGUID"/></td></tr>
        </table>
      </body>
    </html>
  </xsl:template>
</xsl:stylesheet>
