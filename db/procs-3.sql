-- Procedures for ATDAL.5.cs (municipality photos, public WEB guide) and ATDAL_Cabana.cs (cabin sheet).

DELIMITER //

-- Catalogues for the public lists: a leading id 0 row means "all" in the WEB list filters

CREATE PROCEDURE procWEBGetRegionesTodas(IN idioma VARCHAR(10))
BEGIN
    SELECT 0 AS id, ELT(FIELD(idioma, 'ING', 'FRA') + 1, 'Todas', 'All', 'Toutes') AS nombre, 0 AS orden
    UNION ALL
    SELECT r.id, COALESCE(ELT(FIELD(idioma, 'ING', 'FRA') + 1, r.nombreEsp, r.nombreIng, r.nombreFra), r.nombreEsp), 1
    FROM regiones r
    ORDER BY orden, nombre;
END //

CREATE PROCEDURE procWEBGetMunicipiosPorRegion(IN regionId VARCHAR(20))
BEGIN
    SELECT 0 AS id, 'Todos / All' AS nombre, 0 AS orden
    UNION ALL
    SELECT m.id, m.nombre, 1
    FROM municipios m
    WHERE COALESCE(regionId, '') IN ('', '0') OR m.regionId = regionId
    ORDER BY orden, nombre;
END //

CREATE PROCEDURE procWEBGetZonasPorRegion(IN regionId VARCHAR(20), IN idioma VARCHAR(10))
BEGIN
    SELECT 0 AS id, ELT(FIELD(idioma, 'ING', 'FRA') + 1, 'Todas', 'All', 'Toutes') AS nombre, 0 AS orden
    UNION ALL
    SELECT z.id, COALESCE(ELT(FIELD(idioma, 'ING', 'FRA') + 1, z.nombreEsp, z.nombreIng, z.nombreFra), z.nombreEsp), 1
    FROM zonas z
    WHERE COALESCE(regionId, '') IN ('', '0') OR z.regionId = regionId
    ORDER BY orden, nombre;
END //

CREATE PROCEDURE procWEBGetServiciosTuristicosCategoriasPorTipoServicio(IN servTurTipoId VARCHAR(20), IN idioma VARCHAR(10))
BEGIN
    SELECT 0 AS id, ELT(FIELD(idioma, 'ING', 'FRA') + 1, 'Todas', 'All', 'Toutes') AS nombre, '' AS icono, -1 AS orden
    UNION ALL
    SELECT c.id, COALESCE(ELT(FIELD(idioma, 'ING', 'FRA') + 1, c.nombreEsp, c.nombreIng, c.nombreFra), c.nombreEsp), c.icono, c.orden
    FROM serviciosTuristicosCategorias c
    WHERE c.servTurTipoId = servTurTipoId
    ORDER BY orden, nombre;
END //

-- Municipality photos (adminFotos opcion 4). One statement each: a CALL reports the found rows of all its statements summed

CREATE PROCEDURE procModMunicipiosFotos(IN id VARCHAR(20), IN municipioId VARCHAR(20))
BEGIN
    UPDATE municipiosFotos f SET f.predeterminada = (f.id = id)
    WHERE f.municipioId = municipioId AND (f.id = id OR f.predeterminada = 1);
END //

CREATE PROCEDURE procDelMunicipiosFotos(IN id VARCHAR(20))
BEGIN
    DELETE f FROM municipiosFotos f WHERE f.id = id;
END //

-- Service types and directory entries (public guide)

CREATE PROCEDURE procWEBGetServiciosTuristicosTiposTodos(IN idioma VARCHAR(10))
BEGIN
    SELECT t.id, t.nombre, t.icono
    FROM serviciosTuristicosTipos t
    WHERE t.idioma = idioma AND t.activo = 1
    ORDER BY t.nombre;
END //

CREATE PROCEDURE procWEBGetServiciosTuristicosTiposPorId(IN id VARCHAR(20), IN idioma VARCHAR(10))
BEGIN
    SELECT t.id, t.nombre, t.icono
    FROM serviciosTuristicosTipos t
    WHERE t.id = id AND t.idioma = idioma;
END //

CREATE PROCEDURE procWEBGetServiciosTuristicos(IN servTurTipoId VARCHAR(20), IN regionId VARCHAR(20), IN municipioId VARCHAR(20),
    IN zonaId VARCHAR(20), IN categoriaId VARCHAR(20), IN idioma VARCHAR(10))
BEGIN
    SELECT s.id, s.nombre AS Nombre, s.direccion AS Direccion, s.asentamiento AS Asentamiento, m.nombre AS Municipio,
        CONCAT_WS(' / ',
            NULLIF(CONCAT_WS(' ', IF(s.tel1Area <> '', CONCAT('(', s.tel1Area, ')'), NULL), NULLIF(s.telefono1, '')), ''),
            NULLIF(CONCAT_WS(' ', IF(s.tel2Area <> '', CONCAT('(', s.tel2Area, ')'), NULL), NULLIF(s.telefono2, '')), ''),
            NULLIF(s.tel800, '')) AS Telefonos,
        s.web AS Web, s.email AS Email, s.logotipo AS Logotipo,
        COALESCE(ELT(FIELD(idioma, 'ING', 'FRA') + 1, c.nombreEsp, c.nombreIng, c.nombreFra), c.nombreEsp) AS Categoria,
        COALESCE(NULLIF(c.icono, ''), 'img/na.gif') AS IconoCategoria,
        s.distintivoM, s.distintivoH
    FROM serviciosTuristicos s
    LEFT JOIN municipios m ON m.id = s.municipioId
    LEFT JOIN serviciosTuristicosCategorias c ON c.id = s.categoriaId
    WHERE s.servTurTipoId = servTurTipoId AND s.idioma = idioma AND s.activo = 1
        AND (COALESCE(regionId, '') IN ('', '0') OR m.regionId = regionId)
        AND (COALESCE(municipioId, '') IN ('', '0') OR s.municipioId = municipioId)
        AND (COALESCE(zonaId, '') IN ('', '0') OR s.zonaId = zonaId)
        AND (COALESCE(categoriaId, '') IN ('', '0') OR s.categoriaId = categoriaId)
    ORDER BY s.nombre;
END //

CREATE PROCEDURE procWEBGetTipoServicioTuristicoPorST(IN servTurId INT)
BEGIN
    SELECT s.servTurTipoId FROM serviciosTuristicos s WHERE s.id = servTurId LIMIT 1;
END //

CREATE PROCEDURE procWEBGetServicioTuristicoDetallePorST(IN servTurId VARCHAR(20), IN idioma VARCHAR(10))
BEGIN
    SELECT s.id, s.nombre AS Nombre, COALESCE(NULLIF(c.icono, ''), 'img/na.gif') AS IconoCategoria,
        COALESCE((SELECT CONCAT('fotos/', f.foto) FROM serviciosTuristicosFotos f WHERE f.servTurId = s.id
            ORDER BY f.predeterminada DESC, f.id LIMIT 1), 'img/na.gif') AS Foto,
        s.asentamiento AS Asentamiento, s.direccion AS Direccion,
        CONCAT_WS(', ', m.nombre, e.nombre) AS MunicipioEstado,
        CONCAT_WS(' / ',
            NULLIF(CONCAT_WS(' ', IF(s.tel1Area <> '', CONCAT('(', s.tel1Area, ')'), NULL), NULLIF(s.telefono1, '')), ''),
            NULLIF(CONCAT_WS(' ', IF(s.tel2Area <> '', CONCAT('(', s.tel2Area, ')'), NULL), NULLIF(s.telefono2, '')), ''),
            NULLIF(s.tel800, '')) AS Telefonos,
        s.descripcionEsp AS Descripcion, s.web AS Web, COALESCE(NULLIF(s.logotipo, ''), 'img/na.gif') AS Logotipo,
        s.email AS Email, s.cp AS CP
    FROM serviciosTuristicos s
    LEFT JOIN serviciosTuristicosCategorias c ON c.id = s.categoriaId
    LEFT JOIN municipios m ON m.id = s.municipioId
    LEFT JOIN regiones r ON r.id = m.regionId
    LEFT JOIN estados e ON e.id = r.estadoId
    WHERE s.id = servTurId AND s.idioma = idioma;
END //

CREATE PROCEDURE procWEBGetServiciosTuristicosFotosPorST(IN servTurId VARCHAR(20))
BEGIN
    SELECT f.id, CONCAT('fotos/', f.foto) AS Foto
    FROM serviciosTuristicosFotos f
    WHERE f.servTurId = servTurId
    ORDER BY f.predeterminada DESC, f.id;
END //

CREATE PROCEDURE procWEBGetServicioTuristicoServiciosPorST(IN servTurId VARCHAR(20), IN idioma VARCHAR(10))
BEGIN
    SELECT v.id, COALESCE(ELT(FIELD(idioma, 'ING', 'FRA') + 1, v.nombreEsp, v.nombreIng, v.nombreFra), v.nombreEsp) AS nombre, v.icono
    FROM serviciosTuristicosServicios x
    JOIN servicios v ON v.id = x.servicioId
    WHERE x.servicioTuristicoId = servTurId
    ORDER BY nombre;
END //

CREATE PROCEDURE procWEBGetServiciosTuristicosEquipamientoPorST(IN servTurId VARCHAR(20), IN idioma VARCHAR(10))
BEGIN
    SELECT q.id, COALESCE(ELT(FIELD(idioma, 'ING', 'FRA') + 1, q.nombreEsp, q.nombreIng, q.nombreFra), q.nombreEsp) AS nombre, q.icono
    FROM serviciosTuristicosEquipamiento x
    JOIN equipamiento q ON q.id = x.equipamientoId
    WHERE x.servicioTuristicoId = servTurId
    ORDER BY nombre;
END //

CREATE PROCEDURE procWEBGetServiciosEnHostalPorST(IN servTurId VARCHAR(20), IN idioma VARCHAR(10))
BEGIN
    SELECT h.id, COALESCE(ELT(FIELD(idioma, 'ING', 'FRA') + 1, h.nombreEsp, h.nombreIng, h.nombreFra), h.nombreEsp) AS nombre
    FROM serviciosTuristicosServiciosHostal x
    JOIN serviciosHostal h ON h.id = x.servicioHostalId
    WHERE x.servicioTuristicoId = servTurId
    ORDER BY nombre;
END //

CREATE PROCEDURE procWEBGetServiciosTuristicosTarjetasCreditoPorST(IN servTurId VARCHAR(20))
BEGIN
    SELECT t.id, t.nombre
    FROM serviciosTuristicosTarjetasCredito x
    JOIN tarjetasCredito t ON t.id = x.tarjetaCreditoId
    WHERE x.servicioTuristicoId = servTurId
    ORDER BY t.nombre;
END //

CREATE PROCEDURE procWEBGetServiciosTuristicosEstadisticasHotelPorST(IN servTurId VARCHAR(20))
BEGIN
    SELECT h.cuartosTotales AS CuartosTotales, h.cuartosSencillos AS CuartosSencillos, h.cuartosDobles AS CuartosDobles,
        h.cuartosSuites AS CuartosSuites, h.cuartosDormitorios AS CuartosDormitorios, h.cuartosOtros AS CuartosOtros
    FROM hotelesEstadisticas h
    WHERE h.servicioTuristicoId = servTurId;
END //

CREATE PROCEDURE procWEBGetServiciosTuristicosEstadisticasCabanaPorST(IN servTurId VARCHAR(20))
BEGIN
    SELECT c.cuartosTotales AS UnidadesTotales, c.cuartos24Personas AS Unidades2a4, c.cuartos46Personas AS Unidades4a6,
        c.cuartos68Personas AS Unidades6a8, c.cuartos8Personas AS Unidades8omas
    FROM cabanasEstadisticas c
    WHERE c.servicioTuristicoId = servTurId;
END //

CREATE PROCEDURE procWEBGetServiciosTuristicosSalonesPorST(IN servTurId VARCHAR(20))
BEGIN
    SELECT s.nombre AS Nombre, s.m2 AS M2, s.auditorio AS Auditorio, s.escuela AS Escuela,
        s.herradura AS Herradura, s.banquete AS Banquete, s.coctail AS Coctail
    FROM salones s
    WHERE s.servTurId = servTurId
    ORDER BY s.id;
END //

-- Cabin sheet (adminCabanas)

CREATE PROCEDURE procGetCabanas(IN servTurId VARCHAR(20))
BEGIN
    SELECT s.id, COALESCE(MAX(IF(s.idioma = 'ESP', s.nombre, NULL)), MAX(s.nombre)) AS servicioturistico
    FROM serviciosTuristicos s
    WHERE s.servTurTipoId = servTurId
    GROUP BY s.id
    ORDER BY servicioturistico;
END //

CREATE PROCEDURE procGetCabanaEstadisticaPorId(IN ServicioTuristicoId VARCHAR(20))
BEGIN
    SELECT DAY(c.fechaInicio) AS dia, MONTH(c.fechaInicio) AS mes, YEAR(c.fechaInicio) AS ano,
        c.cuartosTotales AS unidadesTotales, c.cuartos24Personas AS unidades2a4, c.cuartos46Personas AS unidades4a6,
        c.cuartos68Personas AS unidades6a8, c.cuartos8Personas AS unidades8omas,
        c.empleadosTotales, c.empleadosAdministracion, c.empleadosAlimentosYBebidas, c.empleadosUnidades, c.empleadosOtrosdepartamentos
    FROM cabanasEstadisticas c
    WHERE c.servicioTuristicoId = ServicioTuristicoId;
END //

CREATE PROCEDURE procModCabanaDatosEstadisticosPorId(IN ServicioTuristicoId INT, IN fechaInicio DATETIME, IN cuartosTotales INT,
    IN cuartos24Personas INT, IN cuartos46Personas INT, IN cuartos68Personas INT, IN cuartos8Personas INT,
    IN empleadosTotales INT, IN empleadosAdministracion INT, IN empleadosAlimentosYBebidas INT, IN empleadosUnidades INT,
    IN empleadosOtrosdepartamentos INT, IN usuarioId INT)
BEGIN
    IF EXISTS (SELECT 1 FROM cabanasEstadisticas c WHERE c.servicioTuristicoId = ServicioTuristicoId) THEN
        UPDATE cabanasEstadisticas c SET c.fechaInicio = fechaInicio, c.cuartosTotales = cuartosTotales,
            c.cuartos24Personas = cuartos24Personas, c.cuartos46Personas = cuartos46Personas,
            c.cuartos68Personas = cuartos68Personas, c.cuartos8Personas = cuartos8Personas,
            c.empleadosTotales = empleadosTotales, c.empleadosAdministracion = empleadosAdministracion,
            c.empleadosAlimentosYBebidas = empleadosAlimentosYBebidas, c.empleadosUnidades = empleadosUnidades,
            c.empleadosOtrosdepartamentos = empleadosOtrosdepartamentos, c.usuarioId = usuarioId
        WHERE c.servicioTuristicoId = ServicioTuristicoId;
    ELSE
        INSERT INTO cabanasEstadisticas (servicioTuristicoId, fechaInicio, cuartosTotales, cuartos24Personas, cuartos46Personas,
            cuartos68Personas, cuartos8Personas, empleadosTotales, empleadosAdministracion, empleadosAlimentosYBebidas,
            empleadosUnidades, empleadosOtrosdepartamentos, usuarioId)
        VALUES (ServicioTuristicoId, fechaInicio, cuartosTotales, cuartos24Personas, cuartos46Personas,
            cuartos68Personas, cuartos8Personas, empleadosTotales, empleadosAdministracion, empleadosAlimentosYBebidas,
            empleadosUnidades, empleadosOtrosdepartamentos, usuarioId);
    END IF;
END //

CREATE PROCEDURE procGetCabanaServiciosAdicionales(IN servTurTipoId VARCHAR(20))
BEGIN
    SELECT v.id, v.nombreEsp AS ServicioAdicionales FROM servicios v WHERE v.servTurTipoId = servTurTipoId ORDER BY v.nombreEsp;
END //

CREATE PROCEDURE procGetCabanaServiciosEnCabana(IN servTurTipoId VARCHAR(20))
BEGIN
    SELECT q.id, q.nombreEsp AS ServicioCabana FROM equipamiento q WHERE q.servTurTipoId = servTurTipoId ORDER BY q.nombreEsp;
END //

CREATE PROCEDURE procGetCabanaMaterial(IN servTurTipoId VARCHAR(20))
BEGIN
    SELECT m.id, m.nombreEsp AS Material FROM materiales m WHERE m.servTurTipoId = servTurTipoId ORDER BY m.nombreEsp;
END //

CREATE PROCEDURE procGetCabanaTarjetasCredito()
BEGIN
    SELECT t.id, t.nombre AS TarjetasCredito FROM tarjetasCredito t ORDER BY t.nombre;
END //

CREATE PROCEDURE procGetCabanaServicioAdicionalesPorId(IN ServicioTuristicoId VARCHAR(20))
BEGIN
    SELECT x.servicioId AS id FROM serviciosTuristicosServicios x WHERE x.servicioTuristicoId = ServicioTuristicoId;
END //

CREATE PROCEDURE procGetCabanaServicioEnCabanaPorId(IN ServicioTuristicoId VARCHAR(20))
BEGIN
    SELECT x.equipamientoId AS id FROM serviciosTuristicosEquipamiento x WHERE x.servicioTuristicoId = ServicioTuristicoId;
END //

CREATE PROCEDURE procGetCabanaMaterialPorId(IN ServicioTuristicoId VARCHAR(20))
BEGIN
    SELECT x.materialId AS id FROM serviciosTuristicosMateriales x WHERE x.servicioTuristicoId = ServicioTuristicoId;
END //

CREATE PROCEDURE procGetCabanaTarjetasCreditoPorId(IN ServicioTuristicoId VARCHAR(20))
BEGIN
    SELECT x.tarjetaCreditoId AS id FROM serviciosTuristicosTarjetasCredito x WHERE x.servicioTuristicoId = ServicioTuristicoId;
END //

CREATE PROCEDURE procGetCabanaInformacionAdicionalPorId(IN ServicioTuristicoId VARCHAR(20))
BEGIN
    SELECT s.descripcionEsp FROM serviciosTuristicos s WHERE s.id = ServicioTuristicoId ORDER BY s.idioma = 'ESP' DESC LIMIT 1;
END //

CREATE PROCEDURE procGetCabanaDatosEspecificosPorId(IN ServicioTuristicoId VARCHAR(20))
BEGIN
    SELECT d.razonsocial AS razonSocial, d.rfc, d.operadora, d.cadena
    FROM serviciosTuristicosDatosEspecificos d WHERE d.servicioTuristicoId = ServicioTuristicoId;
END //

CREATE PROCEDURE procGetCabanaContactosPorId(IN ServicioTuristicoId VARCHAR(20))
BEGIN
    SELECT c.gerenteGeneral, c.ggEmail, c.ggTelefono, c.propietario, c.pEmail, c.pTelefono
    FROM serviciosTuristicosContactos c WHERE c.servicioTuristicoId = ServicioTuristicoId;
END //

CREATE PROCEDURE procAddCabanaServiciosAdicionalesPorId(IN ServicioTuristicoId INT, IN servicioId INT)
BEGIN
    INSERT IGNORE INTO serviciosTuristicosServicios (servicioTuristicoId, servicioId) VALUES (ServicioTuristicoId, servicioId);
END //

CREATE PROCEDURE procDelCabanaServiciosAdicionalesPorId(IN ServicioTuristicoId INT)
BEGIN
    DELETE x FROM serviciosTuristicosServicios x WHERE x.servicioTuristicoId = ServicioTuristicoId;
END //

CREATE PROCEDURE procAddCabanaServiciosEnCabanaPorId(IN ServicioTuristicoId INT, IN equipamientoId INT)
BEGIN
    INSERT IGNORE INTO serviciosTuristicosEquipamiento (servicioTuristicoId, equipamientoId) VALUES (ServicioTuristicoId, equipamientoId);
END //

CREATE PROCEDURE procDelCabanaServiciosEnCabanaPorId(IN ServicioTuristicoId INT)
BEGIN
    DELETE x FROM serviciosTuristicosEquipamiento x WHERE x.servicioTuristicoId = ServicioTuristicoId;
END //

CREATE PROCEDURE procAddCabanaMaterialPorId(IN ServicioTuristicoId INT, IN equipamientoId INT)
BEGIN
    INSERT IGNORE INTO serviciosTuristicosMateriales (servicioTuristicoId, materialId) VALUES (ServicioTuristicoId, equipamientoId);
END //

CREATE PROCEDURE procDelCabanaMaterialPorId(IN ServicioTuristicoId INT)
BEGIN
    DELETE x FROM serviciosTuristicosMateriales x WHERE x.servicioTuristicoId = ServicioTuristicoId;
END //

CREATE PROCEDURE procAddCabanaSalones(IN servTurId INT, IN nombre VARCHAR(150), IN m2 INT, IN auditorio INT, IN escuela INT,
    IN herradura INT, IN banquete INT, IN coctail INT)
BEGIN
    INSERT INTO salones (servTurId, nombre, m2, auditorio, escuela, herradura, banquete, coctail)
    VALUES (servTurId, nombre, m2, auditorio, escuela, herradura, banquete, coctail);
END //

CREATE PROCEDURE procModCabanaSalones(IN id INT, IN nombre VARCHAR(150), IN m2 INT, IN auditorio INT, IN escuela INT,
    IN herradura INT, IN banquete INT, IN coctail INT)
BEGIN
    UPDATE salones s SET s.nombre = nombre, s.m2 = m2, s.auditorio = auditorio, s.escuela = escuela,
        s.herradura = herradura, s.banquete = banquete, s.coctail = coctail
    WHERE s.id = id;
END //

CREATE PROCEDURE procGetCabanaSalones(IN servTurId INT)
BEGIN
    SELECT s.id, s.nombre, s.m2, s.auditorio, s.escuela, s.herradura, s.banquete, s.coctail
    FROM salones s WHERE s.servTurId = servTurId ORDER BY s.id;
END //

CREATE PROCEDURE procGetCabanaSalonesPorId(IN id INT)
BEGIN
    SELECT s.id, s.nombre, s.m2, s.auditorio, s.escuela, s.herradura, s.banquete, s.coctail
    FROM salones s WHERE s.id = id;
END //

-- Entertainment options and places (public guide)

CREATE PROCEDURE procWEBGetOpcionesDiversionTodas(IN idioma VARCHAR(10))
BEGIN
    SELECT o.id, o.nombre AS Nombre, o.slogan AS Slogan, COALESCE(NULLIF(o.icono, ''), 'img/na.gif') AS Icono
    FROM opcionesDiversion o
    WHERE o.idioma = idioma AND o.activo = 1
    ORDER BY o.nombre;
END //

CREATE PROCEDURE procWEBGetOpcionesDiversionPorId(IN id VARCHAR(20), IN idioma VARCHAR(10))
BEGIN
    SELECT o.id, o.nombre AS Nombre, o.slogan AS Slogan, o.descripcion AS Descripcion,
        COALESCE(NULLIF(o.icono, ''), 'img/na.gif') AS Icono
    FROM opcionesDiversion o
    WHERE o.id = id AND o.idioma = idioma;
END //

CREATE PROCEDURE procWEBGetLugaresOpcionesDiversionPorOD(IN opcionDiversionId VARCHAR(20), IN idioma VARCHAR(10),
    IN municipioId VARCHAR(20), IN regionId VARCHAR(20))
BEGIN
    SELECT d.id, l.nombre AS Lugar, d.slogan AS Slogan, d.descripcion AS Descripcion, m.nombre AS Municipio,
        COALESCE((SELECT CONCAT('fotos/', f.foto) FROM lugaresOpcionesDiversionFotos f WHERE f.lugarOpcionDiversionId = d.id
            ORDER BY f.predeterminada DESC, f.id LIMIT 1), 'img/na.gif') AS Foto
    FROM lugaresOpcionesDiversion d
    JOIN lugares l ON l.id = d.lugarId AND l.idioma = (SELECT l2.idioma FROM lugares l2 WHERE l2.id = d.lugarId
        ORDER BY l2.idioma = d.idioma DESC, l2.idioma = 'ESP' DESC LIMIT 1)
    LEFT JOIN municipios m ON m.id = l.municipioId
    WHERE d.opciondiversionId = opcionDiversionId AND d.idioma = idioma AND d.activo = 1
        AND (COALESCE(municipioId, '') IN ('', '0') OR l.municipioId = municipioId)
        AND (COALESCE(regionId, '') IN ('', '0') OR m.regionId = regionId)
    ORDER BY d.orden, l.nombre;
END //

CREATE PROCEDURE procWEBGetLugaresOpcionesDiversionPorId(IN lugarOpcionDiversionId VARCHAR(20), IN idioma VARCHAR(10))
BEGIN
    SELECT d.id, l.nombre AS Lugar, d.descripcion AS Descripcion, l.ubicacion AS Ubicacion,
        COALESCE((SELECT CONCAT('fotos/', f.foto) FROM lugaresOpcionesDiversionFotos f WHERE f.lugarOpcionDiversionId = d.id
            ORDER BY f.predeterminada DESC, f.id LIMIT 1), 'img/na.gif') AS Foto,
        COALESCE(NULLIF(l.mapa, ''), 'img/na.gif') AS Mapa, COALESCE(NULLIF(o.icono, ''), 'img/na.gif') AS Icono,
        l.direccion AS Direccion, CONCAT_WS(', ', m.nombre, e.nombre) AS MunicipioEstado,
        CONCAT_WS(' / ',
            NULLIF(CONCAT_WS(' ', IF(l.telArea1 <> '', CONCAT('(', l.telArea1, ')'), NULL), NULLIF(l.telefono1, '')), ''),
            NULLIF(CONCAT_WS(' ', IF(l.telArea2 <> '', CONCAT('(', l.telArea2, ')'), NULL), NULLIF(l.telefono2, '')), '')) AS Telefonos,
        l.asentamiento AS Asentamiento, l.web AS Web, l.email AS Email, d.actividad AS Actividad, d.slogan AS Slogan
    FROM lugaresOpcionesDiversion d
    JOIN lugares l ON l.id = d.lugarId AND l.idioma = (SELECT l2.idioma FROM lugares l2 WHERE l2.id = d.lugarId
        ORDER BY l2.idioma = d.idioma DESC, l2.idioma = 'ESP' DESC LIMIT 1)
    LEFT JOIN opcionesDiversion o ON o.id = d.opciondiversionId AND o.idioma = d.idioma
    LEFT JOIN municipios m ON m.id = l.municipioId
    LEFT JOIN regiones r ON r.id = m.regionId
    LEFT JOIN estados e ON e.id = r.estadoId
    WHERE d.id = lugarOpcionDiversionId AND d.idioma = idioma;
END //

CREATE PROCEDURE procWEBGetAdicionalOpcionesDiversionPorId(IN lugarOpcionDiversionId VARCHAR(20), IN idioma VARCHAR(10))
BEGIN
    SELECT d.tipo AS Tipo, d.temporada AS Temporada, d.dificultad AS Dificultad, d.distancia AS Distancia,
        d.duracion AS Duracion, d.requerimientos AS Requerimientos, d.horarios AS Horarios
    FROM lugaresOpcionesDiversion d
    WHERE d.id = lugarOpcionDiversionId AND d.idioma = idioma;
END //

CREATE PROCEDURE procWEBGetLugaresOpcionesDiversionFotosPorLODid(IN lugarOpcionDiversionId VARCHAR(20))
BEGIN
    SELECT f.id, CONCAT('fotos/', f.foto) AS Foto
    FROM lugaresOpcionesDiversionFotos f
    WHERE f.lugarOpcionDiversionId = lugarOpcionDiversionId
    ORDER BY f.predeterminada DESC, f.id;
END //

DELIMITER ;
