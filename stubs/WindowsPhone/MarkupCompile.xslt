<?xml version="1.0" encoding="utf-8"?>
<!-- Stand-in for the phone SDK's markup compile: from one XAML file, the other half of its x:Class,
     an internal field for each x:Name and InitializeComponent(), which loads the XAML and sets them. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform"
                xmlns:x="http://schemas.microsoft.com/winfx/2006/xaml">
  <xsl:output method="text"/>
  <xsl:param name="component"/>

  <xsl:template match="/*">
    <xsl:variable name="class">
      <xsl:call-template name="last"><xsl:with-param name="name" select="@x:Class"/></xsl:call-template>
    </xsl:variable>
    <xsl:text>// &lt;auto-generated/&gt; from </xsl:text><xsl:value-of select="$component"/><xsl:text>
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace </xsl:text><xsl:value-of select="substring(@x:Class, 1, string-length(@x:Class) - string-length($class) - 1)"/><xsl:text>
{
    partial class </xsl:text><xsl:value-of select="$class"/><xsl:text>
    {
</xsl:text>
    <xsl:for-each select="//*[@x:Name]">
      <xsl:text>        internal </xsl:text><xsl:apply-templates select="." mode="type"/><xsl:value-of select="concat(' ', @x:Name)"/><xsl:text>;
</xsl:text>
    </xsl:for-each>
    <xsl:text>
        public void InitializeComponent()
        {
            global::System.Windows.Application.LoadComponent(this, new global::System.Uri("</xsl:text><xsl:value-of select="$component"/><xsl:text>", global::System.UriKind.Relative));
</xsl:text>
    <xsl:for-each select="//*[@x:Name]">
      <xsl:value-of select="concat('            ', @x:Name)"/><xsl:text> = (</xsl:text><xsl:apply-templates select="." mode="type"/><xsl:text>)FindName("</xsl:text><xsl:value-of select="@x:Name"/><xsl:text>");
</xsl:text>
    </xsl:for-each>
    <xsl:text>        }
    }
}
</xsl:text>
  </xsl:template>

  <!-- An element of a clr-namespace by its full name; one of the default namespace by the usings above. -->
  <xsl:template match="*" mode="type">
    <xsl:if test="starts-with(namespace-uri(), 'clr-namespace:')">
      <xsl:text>global::</xsl:text>
      <xsl:value-of select="substring-before(concat(substring-after(namespace-uri(), 'clr-namespace:'), ';'), ';')"/>
      <xsl:text>.</xsl:text>
    </xsl:if>
    <xsl:value-of select="local-name()"/>
  </xsl:template>

  <xsl:template name="last">
    <xsl:param name="name"/>
    <xsl:choose>
      <xsl:when test="contains($name, '.')">
        <xsl:call-template name="last"><xsl:with-param name="name" select="substring-after($name, '.')"/></xsl:call-template>
      </xsl:when>
      <xsl:otherwise><xsl:value-of select="$name"/></xsl:otherwise>
    </xsl:choose>
  </xsl:template>

</xsl:stylesheet>
